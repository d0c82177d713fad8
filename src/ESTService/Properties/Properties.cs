// The namespace that Form1.cs names in a using; the program keeps no settings or resources in it.
namespace ESTService.Properties
{
}
