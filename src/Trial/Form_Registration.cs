using System;
using System.Windows.Forms;

namespace Norrarel.Trial
{
    public partial class Form_Registration : Form
    {
        public delegate bool CheckActivationCodeDelegate(string code);
        public event CheckActivationCodeDelegate CheckActivationCodeEvent;
        public delegate void RunTrialDelegate();
        public event RunTrialDelegate RunTrialEvent;

        public string RegisterName = string.Empty;
        public string RegisterSociety = string.Empty;

        /// <summary>
        /// Shows the serial of this computer, which the user sends to obtain the activation code.
        /// </summary>
        public Form_Registration(string serial)
        {
            InitializeComponent();
            textBox_Serial.Text = serial;
        }

        /// <summary>
        /// The handler shows the messages and, when it accepts the code, closes and disposes the
        /// form, so nothing here touches the form after an accepted code. A refused code leaves
        /// the form open for another try.
        /// </summary>
        private void button_Activate_Click(object sender, EventArgs e)
        {
            RegisterName = textBox_Name.Text;
            RegisterSociety = textBox_Society.Text;
            if (CheckActivationCodeEvent != null && !CheckActivationCodeEvent(textBox_Code.Text))
            {
                textBox_Code.Focus();
                textBox_Code.SelectAll();
            }
        }

        /// <summary>
        /// The handler closes and disposes the form.
        /// </summary>
        private void button_Trial_Click(object sender, EventArgs e)
        {
            if (RunTrialEvent != null)
                RunTrialEvent();
        }
    }
}
