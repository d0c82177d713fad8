/*
 * Lists the devices reachable through a chosen network adapter and sends an IP change request to
 * one of them, using the ADP library and the handle and adapter count kept in Program. The
 * constructor fills the adapter dropdown and preselects one. Detecting runs
 * backgroundWorkerSetAdapter, which selects, closes and reopens the adapter and reads each device
 * into m_ListViewExchange; its completion handler then moves those rows into listViewDevices. The
 * IP change menu item or button collects input in Form_SetIP, and backgroundWorkerSetIP sends the
 * request, rereading the device list when the result is 0. The worker threads show their messages
 * through DoOnUIThread and pass data to the UI thread through the form's fields.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using velretro.miteRoionProtocol;
using ESTService.Properties;
using log4net;
using log4net.Config;

namespace ESTService
{
    public partial class Form1 : Form
    {
        // return codes of the IP change request
        private const int RET_WRONGPASSWORD = 1323;
        /// <summary>
        /// Each of these codes is matched against the value returned by ADP.RequestSetIP to pick
        /// the message that is shown; RET_FUNCFAILED shares its branch with every unlisted non-zero
        /// code.
        /// </summary>
        private const int RET_IPCONFLICT = 611;
        private const int RET_FUNCFAILED = 1627;

        // fields for reading the devices
        uint m_dwDeviceCount;
        /// <summary>
        /// Number of the device chosen in the list, taken from its first column; the menu handler
        /// sets it and backgroundWorkerSetIP_DoWork reads it. The number is the one-based position
        /// the device had when it was read.
        /// </summary>
        uint m_dwDeviceNumber;
        /// <summary>
        /// False only until the first UpdateLocalizationableItems call, so that call adds the
        /// columns without clearing them first; later calls clear the columns, so they are not
        /// added twice.
        /// </summary>
        bool m_bInitialized = false;
        /// <summary>
        /// Set by the detection worker when the adapter is open but no device list was received.
        /// The completion handler then calls unloadAdapter, which resets the flag once the close
        /// succeeds.
        /// </summary>
        bool m_bUnload = false;
        /// <summary>
        /// These four hold the values entered in Form_SetIP until backgroundWorkerSetIP_DoWork
        /// passes them to ADP.RequestSetIP.
        /// </summary>
        string m_strIP;
        string m_strNetmask;
        string m_strPassword;
        string m_strUser;

        /// <summary>
        /// Zero-based library index of the active adapter, and -1 until one is picked. SetAdapter
        /// receives it plus one.
        /// </summary>
        private int m_iAdapterIndex = -1;
        /// <summary>
        /// Descriptions and zero-based library indices are added in pairs, in the same order as the
        /// dropdown items, so a dropdown index also indexes both lists.
        /// </summary>
        private List<string> m_listAdapters = new List<string>();
        private List<uint> m_listAdapterIds = new List<uint>();

        /// <summary>
        /// Never shown; it collects the rows built on the worker thread until
        /// backgroundWorkerSetAdapter_RunWorkerCompleted moves them into listViewDevices.
        /// </summary>
        ListView m_ListViewExchange = new ListView();

        /// <summary>
        /// The same sorter instance stays attached to listViewDevices, and
        /// listViewDevices_ColumnClick changes its column and order before each sort.
        /// </summary>
        ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// The logger is created when the field is initialized, before the constructor runs. The
        /// constructor calls XmlConfigurator.Configure before the first message is logged.
        /// </summary>
        private readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public Form1()
        {
            InitializeComponent();
            // This runs while m_bInitialized is still false, so the five columns are added to an
            // empty header.
            UpdateLocalizationableItems();
            XmlConfigurator.Configure();
            log.Info("= = = Detection Tool wurde gestartet = = =");

            labelAvailableDevices.Visible = true;
            listViewDevices.Visible = true;
            listViewDevices.View = View.Details;
            listViewDevices.FullRowSelect = true;
            listViewDevices.GridLines = true;
            listViewDevices.MultiSelect = false;
            btnChangeIp.Visible = false;

            // get program version
            lblVersion.Text = "V" + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // Create an instance of a ListView column sorter and assign it 
            // to the ListView control.
            lvwColumnSorter = new ListViewColumnSorter();
            // The sorter is assigned before any rows exist, so every row added later is placed in
            // sorter order.
            this.listViewDevices.ListViewItemSorter = lvwColumnSorter;

            // populate network adapter dropdown
            getNetworkAdapters();
            // get index of dropdown with best network adapter
            string strBestAdapter = detectBestNetworkAdapter();

            // select network adapter with best connection and load
            for (int i = 0; i < ddlAdapter.Items.Count; i++)
            {
                // Setting SelectedIndex raises NICSelectionChanged, which only clears the list; no
                // detection starts. If several items match, the last one stays selected, and if
                // the best adapter is the empty string, nothing is selected.
                if (ddlAdapter.Items[i].ToString() == strBestAdapter)
                    ddlAdapter.SelectedIndex = i;
            }

            // The progress bar stays hidden until a worker is started.
            toolStripProgressBar1.Visible = false;
        }

        /// <summary>
        /// Runs a delegate on the UI thread. When called from a worker thread it blocks through
        /// Invoke until the delegate returns, so a message box pauses the worker until the user
        /// closes it.
        /// </summary>
        private void DoOnUIThread(MethodInvoker d)
        {
            // On the UI thread the delegate is run directly, since Invoke is not needed there.
            if (this.InvokeRequired)
            {
                this.Invoke(d);
                return;
            }
            d.Invoke();
        }

        /// <summary>
        /// Initialize localization
        /// </summary>
        public void UpdateLocalizationableItems()
        {
            // The texts come from the strings resource class, so calling this again after the UI
            // culture changes updates them.
            this.Text = strings.STRING_APPNAME;
            iPAdresseÄndernToolStripMenuItem.Text = strings.MENU_CHANGEIP;
            labelAvailableDevices.Text = strings.STRING_AVAILABLEDEVICES;

            if (true == m_bInitialized)
                listViewDevices.Columns.Clear();

            listViewDevices.Columns.Add(strings.STRING_NUMBER, 35);
            listViewDevices.Columns.Add(strings.STRING_SERIALNO, 95);
            listViewDevices.Columns.Add(strings.STRING_MAC, 120);
            listViewDevices.Columns.Add(strings.STRING_IP, 100);
            listViewDevices.Columns.Add(strings.STRING_SUBNETMASK, 100);

            toolStripStatusLabel1.Text = strings.STRING_NOTASKS;
            m_bInitialized = true;
        }


        /// <summary>
        /// Read available network adapters
        /// </summary>
        private Boolean getNetworkAdapters()
        {
            // Each library adapter is read in two calls: first with null buffers so the library
            // reports the lengths, then with buffers of those sizes.
            int iRet = 0;
            ushort usRet = 0;
            // 13 is the return value that the code takes as the cue to allocate buffers of the
            // reported lengths and call again.
            ushort usAdapterGet = 13;
            UInt32 dwDescrLength = 0;
            UInt32 dwNameLength = 0;
            UInt32 dwAdapterIndex = 0;

            // clear lists
            this.m_listAdapters.Clear();
            this.m_listAdapterIds.Clear();

            // debug log: all adapters of all network interfaces
            log.Info("--- Netzwerkadapter suchen ---");
            // This first pass only logs every interface, whatever its state.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                log.Info(string.Format("Adapter {0} mit Adresse {1} gefunden", adapter.Name, adapter.Id));
                log.Info(string.Format("Adapter description: {0}", adapter.Description));
            }

            // add existing usb adapters to list
            log.Info("--- Netzwerkadapter hinzufügen ---");
            // The library numbers its adapters from 1 to Program.dwAdapterCount; the pre-increment
            // at the call goes through those numbers in order.
            while (Program.dwAdapterCount != dwAdapterIndex)
            {
                iRet = ADP.GetAdapterInformation(Program.hADP, ++dwAdapterIndex, null, ref dwDescrLength, null, ref dwNameLength);
                if (usAdapterGet == iRet)
                {
                    // The capacities come from the lengths reported by the first call.
                    StringBuilder sDescr = new StringBuilder(Convert.ToInt32(dwDescrLength));
                    StringBuilder sName = new StringBuilder(Convert.ToInt32(dwNameLength));

                    iRet = ADP.GetAdapterInformation(Program.hADP, dwAdapterIndex, sDescr, ref dwDescrLength, sName, ref dwNameLength);
                    // The adapter is kept only if the second call returns 0.
                    if (usRet == iRet)
                    {
                        foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
                        {
                            // A library adapter is added once for each interface that is up and
                            // whose Id appears in its name, so adapters whose interfaces are all
                            // down never reach the dropdown.
                            if (adapter.OperationalStatus == OperationalStatus.Up && sName.ToString().Contains(adapter.Id))
                            {
                                this.m_listAdapters.Add(sDescr.ToString());
                                // The index is stored zero-based; for example, library adapter 3
                                // is stored as 2, and backgroundWorkerSetAdapter_DoWork passes 2 +
                                // 1 = 3 to SetAdapter.
                                this.m_listAdapterIds.Add(dwAdapterIndex - 1);
                                log.Info(string.Format("Adapter {0} mit Adresse {1} besitzt eine Verbindung", sDescr.ToString(), adapter.Id));
                            }
                        }
                    }

                }
            }

            // update the combobox with network adapters
            foreach(string s in this.m_listAdapters)
            {
                // Items are added without clearing the dropdown first; the constructor calls this
                // once, on an empty dropdown.
                this.ddlAdapter.Items.Add(s);
            }

            // The result is true whatever the library returned.
            return true;
        }

        /// <summary>
        /// NetworkAdapterSelected(): Network adapter was selected, set active network adapter for the following transactions
        /// </summary>
        private void NetworkAdapterSelected(object sender, EventArgs e)
        {
            // A control's ToString() is its type name; its Text is the adapter name it shows.
            string strSelected = (sender is Control) ? ((Control)sender).Text : sender.ToString();
            // Iterate over all strings in the collection.
            UInt32 index = 0;
            // index counts the entries passed over. For example, with three adapters and a match
            // at the second, it stops at 1, and the check below lets loading go on.
            foreach (string s in this.m_listAdapters)
            {
                // If the strings match, remember the library index, as btnDetect_Click does.
                if (s.CompareTo(strSelected) == 0)
                {
                    // The stored value is zero-based, as it is in m_listAdapterIds.
                    this.m_iAdapterIndex = (int)this.m_listAdapterIds[Convert.ToInt32(index)];
                    break; //break to exit out of the loop
                }
                index++;
            }
            // abort execution if no adapter matches, instead of searching the previous one
            if (index == this.m_listAdapters.Count)
                return;
            // Only reached after a match has set m_iAdapterIndex.
            loadNetworkAdapter();
        }

        /// <summary>
        /// Starts detection for the adapter in m_iAdapterIndex. Callers must set that field first,
        /// since the worker reads it on its own thread.
        /// </summary>
        private void loadNetworkAdapter()
        {
            // A running search keeps its adapter open; RunWorkerAsync would throw while it is busy.
            if (this.backgroundWorkerSetAdapter.IsBusy)
                return;

            // clean up old connections
            unloadAdapter();

            // clear device list view; the items are copied first, since removing an item while
            // the collection itself is enumerated skips the next one under Mono
            foreach (ListViewItem listViewItem in new ArrayList(listViewDevices.Items))
                listViewItem.Remove();

            // update status bar
            toolStripProgressBar1.Visible = true;
            // The text and progress bar are reset by the worker's completion handler.
            toolStripStatusLabel1.Text = strings.BACKGROUNDTASK_RECEIVINGDEVICEDATA;

            // lock device listing
            this.iPAdresseÄndernToolStripMenuItem.Enabled = false;
            this.statusStrip1.BackColor = System.Drawing.Color.LightGray;
            // The change button stays hidden until a row is selected again or the change menu item
            // is used.
            btnChangeIp.Visible = false;

            // avoid GUI lockup
            backgroundWorkerSetAdapter.RunWorkerAsync();
        }

        /// <summary>
        /// Closes the library adapter and empties the device list. If the close fails, it shows a
        /// message and returns early, leaving the list and m_bUnload unchanged.
        /// </summary>
        private void unloadAdapter()
        {
            int iRet = 0;

            // Closing also happens on a first detection, before any adapter was opened by this
            // form.
            iRet = ADP.CloseAdapter(Program.hADP);
            if (0 != iRet)
            {
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_ADAPTERCLOSINGFAILED, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                return;
            }

            //clear device list (over a copy, as above)
            foreach (ListViewItem listViewItem in new ArrayList(listViewDevices.Items))
                listViewItem.Remove();

            // show device list
            labelAvailableDevices.Visible = true;
            listViewDevices.Visible = true;

            // Only a successful close clears the flag, so a failed close leaves it for the next
            // completion.
            m_bUnload = false;
        }

        /// <summary>
        /// Runs on a worker thread. It selects, closes and reopens the adapter in that order, then
        /// reads the device list into m_ListViewExchange. Each failure logs, shows a message and
        /// returns, which still leads to the normal completion path; only failures after the
        /// adapter is open set m_bUnload, so the completion handler closes it again.
        /// </summary>
        private void backgroundWorkerSetAdapter_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int iRet = 0;
            UInt32 dwIndex = 0;
            UInt32 dwSNLength = 0;
            UInt32 dwMACLength = 0;
            UInt32 dwSubnetMaskLength = 0;
            UInt32 dwIPLength = 0;
            ushort usDevGet = 13;
            ushort usRet = 0;

            // The array is reused for each row; this relies on the ListViewItem constructor taking
            // the string values when it is called, so each row keeps its own values.
            string[] stringArray = new string[5]; // [0]=number, [1]=serial_number, [2]=mac, [3]=ip, [4]=netmask
            ListViewItem item;

            int iProgressInt = 0;

            // set progress bar
            worker.ReportProgress(10);
            // Progress goes 10, 20, 30, 40, 50 over the setup steps; the short sleeps give the bar
            // time to show each step.
            Thread.Sleep(25);

            // --- set adapter
            iRet = ADP.SetAdapter(Program.hADP, Convert.ToUInt32(m_iAdapterIndex + 1));
            worker.ReportProgress(20);
            Thread.Sleep(25);
            if (0 != iRet)
            {
                log.Error(strings.ERROR_ADAPTERNOTSET);
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_ADAPTERNOTSET, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                return;
            }

            // --- close adapter
            iRet = ADP.CloseAdapter(Program.hADP);
            worker.ReportProgress(30);
            Thread.Sleep(25);
            if (0 != iRet)
            {
                log.Error(strings.ERROR_ADAPTERCLOSINGFAILED);
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_ADAPTERCLOSINGFAILED, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                return;
            }

            // --- open adapter
            iRet = ADP.OpenAdapter(Program.hADP);
            worker.ReportProgress(40);
            Thread.Sleep(25);
            if (0 != iRet)
            {
                log.Error(strings.ERROR_ADAPTEROPENINGFAILED);
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_ADAPTEROPENINGFAILED, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                return;
            }

            // --- read device list	
            iRet = ADP.RequestDevInfo(Program.hADP, ref m_dwDeviceCount);
            worker.ReportProgress(50);
            Thread.Sleep(25);
            if (0 != iRet)
            {
                log.Error(strings.ERROR_SENDINGDEVICEINFOREQUEST);
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_SENDINGDEVICEINFOREQUEST, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                m_bUnload = true;
                return;
            }
            // m_dwDeviceCount is unsigned, so this is true only when it is zero.
            if (0 >= m_dwDeviceCount)
            {
                log.Error(strings.ERROR_RECEIVINGDEVICEINFOREQUEST);
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_RECEIVINGDEVICEINFOREQUEST, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                });
                m_bUnload = true;
                return;
            }

            float fProgressStep = 1f;
            // The division is done on integers before the result becomes a float. With 4 devices
            // the step is 50 / 4 = 12, so the progress goes 62, 74, 86, 98, and then 100. With
            // more than 50 devices the step is 0 and the bar stays at 50 until the end.
            fProgressStep = 50 / m_dwDeviceCount;
            
            // Devices are numbered from 1 to m_dwDeviceCount, using the same two-call length and
            // buffer pattern as getNetworkAdapters. A device whose calls fail is skipped, but its
            // number is still used up.
            while (m_dwDeviceCount != dwIndex)
            {
                iRet = ADP.GetDevInfoEx(Program.hADP, ++dwIndex, null, ref dwSNLength, null, ref dwMACLength, null, ref dwIPLength, null, ref dwSubnetMaskLength);
                if (usDevGet == iRet)
                {
                    StringBuilder sSN = new StringBuilder(Convert.ToInt32(dwSNLength));
                    StringBuilder sMAC = new StringBuilder(Convert.ToInt32(dwMACLength));
                    StringBuilder sIP = new StringBuilder(Convert.ToInt32(dwIPLength));
                    StringBuilder sSubnetMask = new StringBuilder(Convert.ToInt32(dwSubnetMaskLength));

                    iRet = ADP.GetDevInfoEx(Program.hADP, dwIndex, sSN, ref dwSNLength, sMAC, ref dwMACLength, sIP, ref dwIPLength, sSubnetMask, ref dwSubnetMaskLength);
                    if (usRet == iRet)
                    {
                        // add entry to list view
                        stringArray[0] = dwIndex.ToString();
                        stringArray[1] = sSN.ToString();
                        stringArray[2] = sMAC.ToString();
                        stringArray[3] = sIP.ToString();
                        stringArray[4] = sSubnetMask.ToString();
                        item = new ListViewItem(stringArray);
                        // Rows go into the hidden exchange list here; the completion handler adds
                        // them to listViewDevices on the UI thread.
                        this.m_ListViewExchange.Items.Add(item);


                        Thread.Sleep(50);
                        iProgressInt = Convert.ToInt32(50 + (fProgressStep * dwIndex));
                        worker.ReportProgress(iProgressInt);
                        
                    }
                }
            }

            

            worker.ReportProgress(100);
        }

        private void backgroundWorkerSetAdapter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so the bar can be set directly.
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread after the worker ends, including after the worker's early returns.
        /// </summary>
        private void backgroundWorkerSetAdapter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                toolStripStatusLabel1.Text = "Error: " + e.Error.Message;
                toolStripProgressBar1.Visible = false;
                this.iPAdresseÄndernToolStripMenuItem.Enabled = true;
            }
            else
            {
                toolStripProgressBar1.Visible = false;
                this.iPAdresseÄndernToolStripMenuItem.Enabled = true;
                toolStripStatusLabel1.Text = strings.STRING_NOTASKS;

                // log listview
                log.Info(" --- Suche Geräte ---");
                // SelectedItem is not checked for null before ToString is called.
                log.Info(string.Format("Es wurden {0} Geräte mit dem Adapter {1} gefunden", m_ListViewExchange.Items.Count, this.ddlAdapter.SelectedItem.ToString()));
                
                // put task's result into main list view (over a copy, as in loadNetworkAdapter)
                foreach (ListViewItem listViewItem in new ArrayList(m_ListViewExchange.Items))
                {
                    // A ListViewItem can belong to only one ListView, so each one is removed from
                    // the exchange list before it is added to the visible one. This also leaves
                    // the exchange list empty for the next detection.
                    listViewItem.Remove();
                    listViewDevices.Items.Add(listViewItem);

                    // When the serial number is just "-", an extra tab keeps the later logged
                    // columns lined up with the longer serial numbers.
                    string sWhiteSpace = (listViewItem.SubItems[1].Text.Equals("-")) ? "\t" : "";
                    log.Info(listViewItem.SubItems[0].Text + "\t" + listViewItem.SubItems[1].Text + sWhiteSpace + "\t" + listViewItem.SubItems[2].Text + "\t" + listViewItem.SubItems[3].Text);
                }

                // This is set when the adapter was opened but no device list came back, so the
                // adapter is closed again.
                if (true == this.m_bUnload)
                {
                    unloadAdapter();
                }
                else
                {
                    this.listViewDevices.Visible = true;
                    this.labelAvailableDevices.Visible = true;
                }

                this.statusStrip1.BackColor = System.Drawing.Color.LightGray;
            }
        }

        private void beendenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// No work is done when the selection changes; SelectedIndexChanged handles the button.
        /// </summary>
        private void listViewDevices_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
        }

        private void languageSelected(object sender, EventArgs e)
        {
            UpdateLocalizationableItems();
        }

        /// <summary>
        /// The context menu opens only on a right click that lands inside the focused row, not on
        /// empty space in the list.
        /// </summary>
        private void listViewDevices_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (this.listViewDevices.FocusedItem != null && this.listViewDevices.FocusedItem.Bounds.Contains(e.Location))
                {
                    contextMenuStrip1.Show(Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Clicking the sorted column again switches between ascending and descending; clicking
        /// another column sorts it in ascending order.
        /// </summary>
        private void listViewDevices_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted. 
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column. 
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending. 
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options. 
            this.listViewDevices.Sort();
        }

        /// <summary>
        /// Needs exactly one selected row. It passes the row's device number and current IP to
        /// Form_SetIP as a modal dialog, and if the dialog reports success it copies the entered
        /// values into fields and starts backgroundWorkerSetIP. The dialog is disposed on every
        /// path.
        /// </summary>
        private void iPAdresseÄndernToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_SetIP setIP_Form = new Form_SetIP();

            //use light button mode - when user select change button this button will be visible
            this.btnChangeIp.Visible = true;

            // MultiSelect is off, so the count is 0 or 1.
            ListView.SelectedListViewItemCollection selectCollect = listViewDevices.SelectedItems;
            if (1 == selectCollect.Count)
            {
                // The first column holds the one-based number set by the detection worker.
                m_dwDeviceNumber = Convert.ToUInt32(selectCollect[0].SubItems[0].Text);

                // send parameter to temp. window
                setIP_Form.dwDeviceNumber = m_dwDeviceNumber;
                setIP_Form.strIP = selectCollect[0].SubItems[3].Text;

                // open temp. window, for user input
                setIP_Form.ShowDialog();
            }
            else
            {
                DoOnUIThread(delegate {
                    MessageBox.Show(strings.ERROR_LISTVIEWINDEXOUTOFRANGE, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);

                });
                setIP_Form.Dispose();
                return;
            }

            // success -> reading new infos
            if (setIP_Form.bSuccess == true)
            {
                m_strIP = setIP_Form.strIPExchange;
                m_strNetmask = setIP_Form.strNetmaskExchange;
                m_strPassword = setIP_Form.strPasswordExchange;
                m_strUser = setIP_Form.strUserExchange;

                // If a request is still running, the new values have already overwritten the
                // fields but no new request is started.
                if (!this.backgroundWorkerSetIP.IsBusy)
                {
                    // change progress bar
                    toolStripProgressBar1.Visible = true;
                    toolStripStatusLabel1.Text = strings.BACKGROUNDTASK_IPREQUESTISPROCESSED;

                    // lock device listing
                    this.iPAdresseÄndernToolStripMenuItem.Enabled = false;
                    this.statusStrip1.BackColor = System.Drawing.Color.LightGray;

                    // avoid GUI lockup
                    backgroundWorkerSetIP.RunWorkerAsync();
                }
            }
            setIP_Form.Dispose();
        }

        /// <summary>
        /// Runs on a worker thread. It sends the stored IP, netmask, password and user for
        /// m_dwDeviceNumber, and stores the return code in e.Result for the completion handler.
        /// Each length passed is the string's character count.
        /// </summary>
        private void backgroundWorkerSetIP_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            int iRet = 0;

            StringBuilder sIP = new StringBuilder(m_strIP.Length);
            StringBuilder sNetmask = new StringBuilder(m_strNetmask.Length);
            StringBuilder sPassword = new StringBuilder(m_strPassword.Length);
            StringBuilder sUser = new StringBuilder(m_strUser.Length);

            sIP.Append(m_strIP);
            sNetmask.Append(m_strNetmask);
            sPassword.Append(m_strPassword);
            sUser.Append(m_strUser);
            worker.ReportProgress(15);

            iRet = ADP.RequestSetIP(Program.hADP, m_dwDeviceNumber,
                                           sIP, Convert.ToUInt32(m_strIP.Length),
                                           sNetmask, Convert.ToUInt32(m_strNetmask.Length),
                                           sPassword, Convert.ToUInt32(m_strPassword.Length),
                                           sUser, Convert.ToUInt32(m_strUser.Length));
            worker.ReportProgress(30);
            // The result is set before the switch, so the completion handler sees the code even
            // after the early returns below.
            e.Result = iRet;

            // Only 0 goes on to the wait loop; any other result is shown as an error.
            switch (iRet)
            {
                case RET_WRONGPASSWORD:
                    DoOnUIThread(delegate {
                        MessageBox.Show(strings.ERROR_WRONGPASSWORD, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                    return;
                case RET_IPCONFLICT:
                    DoOnUIThread(delegate {
                        MessageBox.Show(string.Format(strings.ERROR_IPCONFLICT, m_strIP), strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                    return;
                case RET_FUNCFAILED:
                default:
                    DoOnUIThread(delegate {
                        MessageBox.Show(strings.ERROR_FUNCFAILED, strings.STRING_APPNAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    });
                    return;
                case 0:
                {
                    // After success the worker waits 7 × 1.5 s = 10.5 s, raising progress from 40
                    // to 100 in steps of 10, before the completion handler reads the list again.
                    for (int i = 4; i <= 10; i++)
                    {
                        Thread.Sleep(1500);
                        worker.ReportProgress(i * 10);
                    }
                    break;
                }
            }
        }

        private void backgroundWorkerSetIP_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            toolStripProgressBar1.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Runs on the UI thread once the request has finished.
        /// </summary>
        private void backgroundWorkerSetIP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                toolStripStatusLabel1.Text = "Error: " + e.Error.Message;
                toolStripProgressBar1.Visible = false;
                this.iPAdresseÄndernToolStripMenuItem.Enabled = true;
            }
            else
            {
                // The list is read again, and the status bar turns green, only when the device
                // took its new address.
                if (0 == (int)e.Result)
                    this.loadNetworkAdapter();

                toolStripProgressBar1.Visible = false;
                this.iPAdresseÄndernToolStripMenuItem.Enabled = true;
                toolStripStatusLabel1.Text = strings.STRING_NOTASKS;

                if (0 == (int)e.Result)
                    this.statusStrip1.BackColor = System.Drawing.Color.LightGreen;
            }
        }

        /// <summary>
        /// Starts detection for the adapter selected in the dropdown. It does nothing while a
        /// detection is running or when nothing is selected.
        /// </summary>
        private void btnDetect_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorkerSetAdapter.IsBusy)
            {
                // abort execution
                return;
            }

            int iSelectedIndex = this.ddlAdapter.SelectedIndex;

            // abort execution
            if (iSelectedIndex < 0)
                return;

            // The dropdown and m_listAdapterIds were filled in the same order, so the selected
            // index maps straight to the stored library index.
            this.m_iAdapterIndex = (int)this.m_listAdapterIds[iSelectedIndex];

            btnChangeIp.Visible = false;
            loadNetworkAdapter();
        }

        private void Form1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// this event checks the network adapter selection, in dependence to the selection the "apply" Button will be set visible or invisible
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NICSelectionChanged(object sender, EventArgs e)
        {         
            // if new selection will be detection
            listViewDevices.Items.Clear();
            
            //set Button invisible
            btnChangeIp.Visible = false;
        }
        
        /// <summary>
        /// this function opens the IP change dialog for the selected device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void btnChangeIp_Click(object sender, EventArgs e)
        {
            // The button and the context menu item share one handler, so both follow the same
            // selection check and request path.
            this.iPAdresseÄndernToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Any selection change, including one that leaves nothing selected, shows the button; the
        /// menu handler checks the selection count.
        /// </summary>
        private void listViewDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnChangeIp.Visible = true;
        }

        /// <summary>
        /// Returns the description of the first interface that is up and has at least one unicast
        /// address; the inner loop returns on its first entry. The constructor compares this with
        /// the dropdown texts, which are library adapter descriptions, so the adapter is
        /// preselected only if the two texts are equal.
        /// </summary>
        private string detectBestNetworkAdapter()
        {
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();

            foreach (NetworkInterface adapter in adapters)
            {
                if (adapter.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();

                    foreach (IPAddressInformation address in properties.UnicastAddresses)
                    {
                        return adapter.Description;
                    }
                }
            }
            //will only be returned if no usable network could be selected
            return "";

        }
    }
}
