/*
 * Obtains a native adapter handle and the adapter count into static fields, runs the main form,
 * then releases the handle once the form closes. If initialization throws, it shows a notice and
 * exits without opening the form.
 */
using System;
using System.Windows.Forms;

namespace ESTService
{
    static class Program
    {
        public static IntPtr hADP;
        public static uint dwAdapterCount = 0;
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();

            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                hADP = velretro.miteRoionProtocol.ADP.Init(ref dwAdapterCount);
            }
            catch (Exception)
            { 
                MessageBox.Show("Initialisieren des ADP-Handles fehlgeschlagen. Bitte prüfen ob WIN PCAP installiert wurde!", "Detection Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Returning here skips Free, since no handle was obtained.
                return; 
            }

            Form1 f = new Form1();

            Application.Run(f);
            velretro.miteRoionProtocol.ADP.Free(hADP);

        }
    }
}
