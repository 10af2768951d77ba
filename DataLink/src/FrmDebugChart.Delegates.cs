/*
 * Declares the form's private delegate types (one taking a bool, one a byte array, one a string
 * array, the rest parameterless) plus a static log4net logger.
 */
using log4net;
using System.Windows.Forms;

namespace DataLink {
	public partial class FrmDebugChart : Form {
		private delegate void Dele_InitAxes(bool isReal);

		private delegate void Dele_InitChannelControls();

		private delegate void Dele_InitChart();

		private delegate void Dele_InitData();

		private delegate void Dele_InitDynamicData();

		private delegate void Dele_InitMember();

		private delegate void Dele_InitSeries();

		private delegate void Dele_InitTh();

		private delegate void Dele_ParseUartBuf(byte[] buf);

		private delegate void Dele_UpdateValue();

		private delegate void DelegateGoLoad(string[] fileNames);

		/// <summary>
		/// Static, so every instance of the form shares one logger.
		/// </summary>
		private static ILog Log = LogManager.GetLogger("MyLogger");
	}
}
