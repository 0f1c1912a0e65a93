using System;
using System.Windows.Forms;

namespace Norrarel.Trial
{
	public class TrialManager
	{
		#region Fields
		#region Events
		public delegate void TrialStatusChangedDelegate(bool isTrial);
		public event TrialStatusChangedDelegate TrialStatusChangedEvent;
		public delegate void RunTrialDelegate();
		public event RunTrialDelegate RunTrialEvent;
		#endregion

		#region Private Fields
		private Form_Registration FormReg;	// Form for registrations form

		// Serialized info for company and single computer
		private readonly string FileName;
		private readonly string SerialNumber = string.Empty;
		private readonly string ActivationNumber = string.Empty;

		#endregion // Private fields

		#region Public fields
		public string RegisterName = string.Empty;
		public string RegisterSociety = string.Empty;
		#endregion // Public fields
		#endregion // Fields

		#region Costruttori
		public TrialManager()
		{
			// The key file sits in the application folder, so each install has its own activation.
			FileName = Application.StartupPath + "/ActivationInfo.key";
			// get unencoded serial number
			string Serial = Scrambler.ScrambleFinal(SystemInfo.GetSystemInfo());

			// Both values are cut to 16 characters, so they compare equal to what WriteKeyToFile
			// stored.
			string tmpSerial = Scrambler.Trimto16(Serial);
			SerialNumber = tmpSerial;

			// get encoded activation number, i.e. password
			string tmpActivation = Scrambler.MakePassword(tmpSerial);
			string Activation = Scrambler.ScrambleFinal(tmpActivation);

			string tmpActivationNumber = Scrambler.Trimto16(Activation);
			ActivationNumber = tmpActivationNumber;
		}

		public string Serial
		{
			get{ return SerialNumber; }
		}
		#endregion

		#region Public members
		private bool _IsTrial = true;
		public bool IsTrial
		{
			get{ return _IsTrial; }
		}
		#endregion

		#region Check status activation
		public void Check()
		{
			// Start every check as trial so that a result from an earlier call never carries over.
			_IsTrial = true;

			// get file saved with last session
			bool retVal = VerifyKeyFile();
			if(retVal)
			{
				// VerifyKeyFile already cleared the trial flag, but only MakeValid raises
				// TrialStatusChangedEvent, so listeners are told about the unlock here.
				MakeValid(ActivationNumber);
				return;
			}

			// file not found, so show registration form
			FormReg = new Form_Registration(SerialNumber);
			FormReg.CheckActivationCodeEvent += new Norrarel.Trial.Form_Registration.CheckActivationCodeDelegate(formReg_CheckActivationCodeEvent);
			FormReg.RunTrialEvent += new Form_Registration.RunTrialDelegate(formReg_RunTrialEvent);
			// Blocks until the form closes, through either handler or the user.
			FormReg.ShowDialog();
		}

		private bool VerifyKeyFile()
		{
			SerializableInfos info = ReadKeyFromFile();

			// file doesn't exist, so this is the first time the user
			// runs the programm or is trying to hack
			if(info == null)
				return false;

			// verify info
			if(info.Serial == SerialNumber && info.ActivationKey == ActivationNumber)
			{
				RegisterName = info.Name;
				RegisterSociety = info.Society;
				_IsTrial = false;
				return true;
			}

			// info doesn't match this computer
			_IsTrial = true;
			return false;
		}

		private void formReg_RunTrialEvent()
		{
			if(FormReg != null)
			{
				FormReg.Close();
				FormReg.Dispose();
			}

			// The trial choice is reported only when someone subscribed.
			if(RunTrialEvent != null)
				RunTrialEvent();
		}

		private bool formReg_CheckActivationCodeEvent(string password)
		{
			// if codes match, allow user to use the programm
			if(password == ActivationNumber)
			{
				MessageBox.Show("Il codice è valido. Si consiglia di trascrivere il codice e mantenerlo in luogo sicuro.", "Codice attivazione prodotto", MessageBoxButtons.OK, MessageBoxIcon.Information);
				MakeValid(password);
				// Stores the computed ActivationNumber rather than the typed text. They are equal
				// here because the match was just checked.
				WriteKeyToFile(password, FormReg.RegisterName, FormReg.RegisterSociety);

				if(FormReg != null)
				{
					RegisterName = FormReg.RegisterName;
					RegisterSociety = FormReg.RegisterSociety;

					FormReg.Close();
					FormReg.Dispose();
					_IsTrial = false;
				}
				return true;
			}

			// pass is not correct
			MessageBox.Show("Il codice immesso non è valido", "Codice attivazione prodotto", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			_IsTrial = true;
			return false;
		}
		#endregion

		#region Private methods
		// write "activation file" or the serialized encoded password/serial
		private void WriteKeyToFile(string password, string regname, string regsociety)
		{
			SerializableInfos info = new SerializableInfos();
			info.Version = Commons.Version;
			info.ActivationKey = ActivationNumber;	// encoded password
			info.Serial = SerialNumber;				// encoded serial
			info.Name = regname;					// registered info
			info.Society = regsociety;				// registered info

			try
			{
				// A write failure is ignored. The program stays unlocked for this session, but the
				// dialog appears again at the next start.
				KeyFileHandler.WriteFile(FileName, info);
			}
			catch{}
		}

		private SerializableInfos ReadKeyFromFile()
		{
			object info = null;
			try
			{
				// Any read or deserialization error counts as no file, which leads to the
				// registration dialog.
				info = KeyFileHandler.ReadFile(FileName);
			}
			catch{}

			if(info == null)
				return null;

			// A file holding some other type is treated as missing.
			if(info is SerializableInfos)
				return info as SerializableInfos;

			return null;
		}

		// makes a valid installation so the user doesn't need to be
		// constantly prompted for a password
		private void MakeValid(string password)
		{
			// Only the code derived from this computer's serial unlocks the program.
			if(password != ActivationNumber)
				return;

			_IsTrial = false;
			if(TrialStatusChangedEvent != null)
				TrialStatusChangedEvent(false);

		}
		#endregion
	}
}
