/*
 * Tests Form1's search side: the window at startup, the adapter list, the rows a search fills, an
 * empty device table, a search with no adapter selected, repeated adapter selection, and column
 * sorting. Each test builds its own device table and reads results through the harness's
 * reflection helpers and the recorded message boxes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Forms;
using velretro.miteRoionProtocol;
using Xunit;

namespace ESTService.Tests
{
    public class SearchTests : FormHarness
    {
        /// <summary>
        /// Each line gives, separated by spaces, the serial, MAC, IP, netmask, user and password.
        /// The tests expect the serial's case to be kept as written, for example "sn-2" in the log
        /// line.
        /// </summary>
        private static readonly string[] Table =
        {
            "SN-1 00:00:00:00:00:01 10.1.0.1 255.255.0.0 admin pw",
            "sn-2 00:00:00:00:00:02 10.1.0.2 255.255.0.0 admin pw",
            "SN-3 00:00:00:00:00:03 10.1.0.3 255.255.255.0 admin pw",
        };

        [Fact]
        public void StartShowsTheWindowAndListsTheConnectedAdapters()
        {
            Start(Table);

            Assert.Equal("ADS Detektor", form.Text);
            Assert.Equal(new[] { "Nummer", "Seriennummer", "MAC", "IP-Adresse", "Subnetzmaske" },
                Devices.Columns.Cast<ColumnHeader>().Select(c => c.Text));
            Assert.Equal("V" + typeof(Form1).Assembly.GetName().Version, Find<Label>("lblVersion").Text);
            Assert.Equal("Derzeit werden keine Aufgaben ausgeführt.", Status);

            // The adapter combo should list the descriptions of the interfaces that are up, in
            // enumeration order, with the first one selected.
            string[] up = NetworkInterface.GetAllNetworkInterfaces()
                .Where(a => a.OperationalStatus == OperationalStatus.Up).Select(a => a.Description).ToArray();
            ComboBox adapters = Find<ComboBox>("ddlAdapter");
            Assert.Equal(up, adapters.Items.Cast<string>());
            Assert.Equal(up[0], adapters.SelectedItem);
            Assert.Contains(log.GetEvents(), e => e.RenderedMessage == "Adapter " + up[0] + " mit Adresse " + up[0] + " besitzt eine Verbindung");
        }

        [Fact]
        public void SearchListsEveryDeviceOfTheTable()
        {
            Start(Table);
            Search();

            Assert.Empty(messages);
            Assert.Equal(3, Devices.Items.Count);
            // The first column is the device's 1-based position. The other columns come from the
            // table line, without user and password.
            Assert.Equal(new[] { "1", "SN-1", "00:00:00:00:00:01", "10.1.0.1", "255.255.0.0" }, Row(0));
            Assert.Equal(new[] { "3", "SN-3", "00:00:00:00:00:03", "10.1.0.3", "255.255.255.0" }, Row(2));
            Assert.Equal("Derzeit werden keine Aufgaben ausgeführt.", Status);
            string adapter = (string)Find<ComboBox>("ddlAdapter").SelectedItem;
            Assert.Contains(log.GetEvents(), e => e.RenderedMessage == "Es wurden 3 Geräte mit dem Adapter " + adapter + " gefunden");
            Assert.Contains(log.GetEvents(), e => e.RenderedMessage == "2\tsn-2\t00:00:00:00:00:02\t10.1.0.2");
        }

        [Fact]
        public void SearchWithoutDevicesReportsItAndClosesTheAdapter()
        {
            Start();
            Search();

            // An empty table shows exactly one error box and adds no rows.
            Assert.Equal(new[] { "ERROR : Empfangen der Geräteinformationsanfrage fehlgeschlagen." }, messages);
            Assert.Empty(Devices.Items);
            uint count = 0;
            // The test treats a nonzero result from a new RequestDevInfo call on the same handle
            // as proof that the search closed the adapter.
            Assert.NotEqual(0, ADP.RequestDevInfo(Program.hADP, ref count));
        }

        [Fact]
        public void SearchWithoutSelectedAdapterDoesNothing()
        {
            Start(Table);
            // An index of -1 leaves no adapter selected, so clicking the search button must start
            // nothing.
            Find<ComboBox>("ddlAdapter").SelectedIndex = -1;
            Search();

            Assert.Empty(messages);
            Assert.Empty(Devices.Items);
            Assert.Equal("Derzeit werden keine Aufgaben ausgeführt.", Status);
        }

        [Fact]
        public void SelectingAnAdapterSearchesItOnceWhileASearchRuns()
        {
            Start(Table);
            ComboBox adapters = Find<ComboBox>("ddlAdapter");
            // Calls the private selection handler twice in a row, so the second call can arrive
            // while the first search is still busy. The list must still hold 3 rows, not
            // duplicates, and the adapter index must match the id of the selected entry.
            SelectAdapter(adapters);
            SelectAdapter(adapters);
            WaitIdle();

            Assert.Empty(messages);
            Assert.Equal(3, Devices.Items.Count);
            Assert.Equal((int)Field<List<uint>>("m_listAdapterIds")[adapters.SelectedIndex], Field<int>("m_iAdapterIndex"));
        }

        private void SelectAdapter(ComboBox adapters)
        {
            typeof(Form1).GetMethod("NetworkAdapterSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { adapters, System.EventArgs.Empty });
        }

        [Fact]
        public void ColumnClickSortsAscendingThenDescending()
        {
            // serials in mixed case, in the reverse order of the numbers
            Start(Enumerable.Range(1, 10).Select(i => (i % 2 == 0 ? "sn-" : "SN-") + (char)('k' - i) + " mac 10.0.0." + i + " 255.0.0.0 u p").ToArray());
            Search();

            ClickColumn(0);
            // The expected order puts "10" after "9", so this column must sort by number and not
            // as text.
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), Column(0));
            ClickColumn(0);
            Assert.Equal(Enumerable.Range(1, 10).Reverse().Select(i => i.ToString()), Column(0));
            ClickColumn(1);
            // The serial column sorts ascending and ignores case. "sn-a" belongs to device 10, so
            // that row comes first.
            Assert.Equal(Column(1).OrderBy(s => s, System.StringComparer.OrdinalIgnoreCase).ToArray(), Column(1));
            Assert.Equal("10", Column(0)[0]);
        }

        private void ClickColumn(int column)
        {
            // Invokes the private handler directly, with the list view as sender.
            typeof(Form1).GetMethod("listViewDevices_ColumnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { Devices, new ColumnClickEventArgs(column) });
        }

        private string[] Column(int column)
        {
            return Devices.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
        }
    }
}
