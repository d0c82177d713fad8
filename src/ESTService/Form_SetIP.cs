using System;
using System.Windows.Forms;

namespace ESTService
{
    /// <summary>
    /// Dialog that asks for a device's new IP address and netmask, and for the user and password
    /// that the device accepts; Form1 reads the exchange values when bSuccess is true.
    /// </summary>
    public partial class Form_SetIP : Form
    {
        // set by Form1 before the dialog opens
        public uint dwDeviceNumber;
        public string strIP;

        // set by OK, read by Form1 after the dialog closes
        public bool bSuccess = false;
        public string strIPExchange;
        public string strNetmaskExchange;
        public string strPasswordExchange;
        public string strUserExchange;

        public Form_SetIP()
        {
            InitializeComponent();

            this.Text = strings.MENU_CHANGEIP;
            labelIP.Text = strings.STRING_NEWIP;
            labelNetmask.Text = strings.STRING_NEWNETMASK;
            labelPassword.Text = strings.STRING_PASSWORD;
            btnCancel.Text = strings.BUTTON_CANCEL;
        }

        private void Form_SetIP_Load(object sender, EventArgs e)
        {
            // start with the device's current IP
            txtIP.Text = strIP;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strIPExchange = txtIP.Text;
            strNetmaskExchange = txtNetmask.Text;
            strPasswordExchange = txtPassword.Text;
            strUserExchange = txtUser.Text;
            bSuccess = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
