/*
 * Holds display data for one device-setup entry: a name, image source and connect command fixed at
 * construction, plus a settable info-button flag whose inverse is exposed for binding.
 */
using System.Windows.Input;
using DataLink.UI.Helpers;

namespace DataLink.UI.ViewModels
{
	public class SetupDevicesCellViewModel: ObservableObject
	{
		public string DeviceName { get; private set; }
		public string ImageSource { get; private set; }
		public ICommand ConnectCommand { get; private set; }
		public bool InfoButton { get; set; }
        public bool NotInfoButton => !InfoButton;

        public SetupDevicesCellViewModel(string deviceName, string imageSource, ICommand connectCommand, bool infoButton = false)
		{
			DeviceName = deviceName;
			ImageSource = imageSource;
			ConnectCommand = connectCommand;
			InfoButton = infoButton;
		}
	}
}
