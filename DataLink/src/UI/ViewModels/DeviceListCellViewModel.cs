/*
 * Backs one row of a device list: for a single hardware device it exposes display text, an image
 * file name, button text and spinner state, and a click command that either opens the device's
 * sessions or connects to it. State comes from the owning list model, the connected device's scale
 * synchronisation and the cloud synchroniser. The constructor subscribes to their change events,
 * and the handlers funnel into Refresh on the main thread, which raises change notifications for
 * the bound properties. Name and serial caches let the device handler raise name notifications
 * only when those values differ from the last event.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DataLink.Cloud.MiHubLivestock;
using DataLink.Hardware.Helpers;
using DataLink.Hardware.Scales.DataModel;
using DataLink.Hardware.ScaleSync;
using DataLink.UI.Helpers;
using DataLink.UI.Translations;
using DataLink.UI.ViewModels.DeviceList;
using DraviNex.Abstractions.HardwareDrivers;
using Xamarin.Forms;

namespace DataLink.UI.ViewModels
{
	/// <summary>
	/// Each instance subscribes to shared and long-lived sources in its constructor and never
	/// unsubscribes from them, so those sources keep it reachable.
	/// </summary>
	public class DeviceListCellViewModel : ObservableObject
    {
        IHardwareDevice _device;
        public IHardwareDevice Device { get { return _device; } }

		string _deviceNameCache = "";
		string _deviceSerialCache = "";
		/// <summary>
		/// -1 marks the session count as unknown; it is reset whenever connection state changes.
		/// </summary>
		int _totalSessionCount = -1;
        string _oldActionText = "";
		/// <summary>
		/// Upload total captured at the start of an upload batch, so progress reads as "n of total"
		/// while the pending set shrinks; ActionText's getter writes it.
		/// </summary>
		int _totalUploadCount = -1;

		DeviceListViewModel _upperModel;

		/// <summary>
		/// Last non-null progress dictionary from the synchronisation, handed to
		/// ShowSessionsForDevice when a connected row is tapped.
		/// </summary>
		Dictionary<SessionMeta, SessionSynchronisationProgressReport> _progressReports;

        public DeviceListCellViewModel(IHardwareDevice device, DeviceListViewModel upperModel)
        {
            _device = device;
			_deviceNameCache = _device.Name;
            _deviceSerialCache = _device.SerialNumber;

			_upperModel = upperModel;

            ICloudSynchroniser cloud = upperModel.CloudSynchroniser;
			cloud.SyncInProgress.PropertyChanged += SyncInProgressCloud_PropertyChanged;
			cloud.UploadsPerDeviceMacAddress.PropertyChanged += UploadsInProgress_PropertyChanged;
			GenericStorage<SessionMeta, SessionUpload>.SharedInstance.CollectionChanged += SharedInstance_CollectionChanged;
            // Any property change on the list model refreshes this row, whatever the property.
            _upperModel.PropertyChanged += (_, e) => Refresh();
			_upperModel.ConnectedDeviceScaleSynchronisation.SessionsRequiredForSyncing.PropertyChanged += (o, e) => _totalSessionCount = _upperModel.ConnectedDeviceScaleSynchronisation.SessionsRequiredForSyncing.Value;

			// While the list model is connected, disconnecting or connecting, events from any
			// other device are dropped here; in any other status every device's events pass.
			device.PropertyChanged += (_, e) => {
				switch (upperModel.Status)
				{
					case ModelStatus.Connected:
						if (upperModel.ConnectedDevice != device)
							return;
						break;
					
					case ModelStatus.Disconnecting:
						if (upperModel.DisconnectingDevice != device)
							return;
						break;

					case ModelStatus.Connecting:
						if (upperModel.ConnectingDevice != device)
							return;
						break;
				}
				// Connection-state changes clear the cached session count and re-raise spinner and
				// button text.
				if (new[] { nameof(Device.IsConnecting), nameof(Device.IsConnected), nameof(DeviceListViewModel.IsInitialisingBleScale) }.Contains(e.PropertyName)) {
					_totalSessionCount = -1;
					OnPropertyChanged(nameof(ShowsSpinner));
					OnPropertyChanged(nameof(ButtonActionText));
				}
				if (e.PropertyName == (nameof(Device.Name)) && device.Name != _deviceNameCache) {
					OnPropertyChanged(nameof(DeviceImageSource));
					OnPropertyChanged(nameof(DeviceName));
					OnPropertyChanged(nameof(DeviceNameOnly));
					OnPropertyChanged(nameof(DeviceNumber));
				}
				if (e.PropertyName == nameof(Device.SerialNumber) && device.SerialNumber != _deviceSerialCache) {
					OnPropertyChanged(nameof(DeviceName));
					OnPropertyChanged(nameof(DeviceNameOnly));
					OnPropertyChanged(nameof(DeviceNumber));
				}
                if (e.PropertyName == nameof(Device.LastSeen))
                    OnPropertyChanged(nameof(RecentlySeen));
				
				// The caches are updated after every event, so the next event is compared against
				// the latest values.
				_deviceNameCache = _device.Name;
				_deviceSerialCache = _device.SerialNumber;
			};

			// Returns at once while the spinner shows or the list model blocks clicks. The block
			// flag is set before any await, so a second tap during a connect is ignored.
			OnClickCommand = new Command(async delegate ()
			{
				if (ShowsSpinner || upperModel.BlockDeviceClickHandling)
					return;
				IScaleSynchronisation sync = upperModel.ConnectedDeviceScaleSynchronisation;

				try {
					upperModel.BlockDeviceClickHandling = true;
					if (upperModel.ConnectedDevice == device && upperModel.Status == ModelStatus.Connected) {
						upperModel.ShowSessionsForDevice(device, _progressReports);
					} else {
						// Synchronisation handlers are attached only for the duration of
						// ConnectToDeviceAsync, so the row refreshes on progress while connecting;
						// they are removed once it returns.
						sync.ProgressReports.PropertyChanged += ProgressReports_PropertyChanged;
						sync.SessionsSynced.PropertyChanged += SessionsSynced_PropertyChanged;
						sync.SyncInProgress.PropertyChanged += SyncInProgress_PropertyChanged;
						sync.DownloadingMetaInformation.PropertyChanged += DownloadingMetaInformation_PropertyChanged;
						await upperModel.ConnectToDeviceAsync(device);
						sync.ProgressReports.PropertyChanged -= ProgressReports_PropertyChanged;
						sync.SessionsSynced.PropertyChanged -= SessionsSynced_PropertyChanged;
						sync.SyncInProgress.PropertyChanged -= SyncInProgress_PropertyChanged;
						sync.DownloadingMetaInformation.PropertyChanged -= DownloadingMetaInformation_PropertyChanged;
					}
				}
				catch (Exception e) {
					upperModel.BlockDeviceClickHandling = false;
					GenericStorage<string, DeviceCommunicationAudit> auditStorage = GenericStorage<string, DeviceCommunicationAudit>.SharedInstance;
					DeviceCommunicationAudit auditObj = new DeviceCommunicationAudit(DeviceCommunicationType.ConnectToDevice, null, new ExceptionWrapper(e), null, null, null);
					await auditStorage.SaveObjectAsync(auditObj, false);
					if (device == upperModel.ConnectedDevice && upperModel.Status == ModelStatus.Connected) {
						try { await upperModel.DisconnectFromCurrentDeviceAsync(); } catch (Exception) { }
					}

					sync.ProgressReports.PropertyChanged -= ProgressReports_PropertyChanged;
					sync.SessionsSynced.PropertyChanged -= SessionsSynced_PropertyChanged;
					sync.SyncInProgress.PropertyChanged -= SyncInProgress_PropertyChanged;
					sync.DownloadingMetaInformation.PropertyChanged -= DownloadingMetaInformation_PropertyChanged;
				}
			});
        }

		void Cloud_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            // Refresh asserts it is on the main thread, so a call arriving from another thread is
            // posted there instead.
            if (MainThread.IsOnMainUserInterfaceThread)
				Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void SharedInstance_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
				Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void UploadsInProgress_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
				Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void SyncInProgressCloud_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
				Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void DownloadingMetaInformation_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
            	Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void SyncInProgress_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
                Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void SessionsSynced_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (MainThread.IsOnMainUserInterfaceThread)
                Refresh();
			else
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => Refresh());
		}

		void ProgressReports_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            MainThread.DebugAssertIsOnMainUserInterfaceThread();
            // Always posted, even from the main thread. A null value from ProgressReports keeps
            // the previous dictionary rather than clearing it.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                Dictionary<SessionMeta, SessionSynchronisationProgressReport> syncProgress = _upperModel.ConnectedDeviceScaleSynchronisation.ProgressReports.Value;
                if (syncProgress != null)
                    _progressReports = syncProgress;
                Refresh();
            });
		}

		void Refresh()
		{
            MainThread.DebugAssertIsOnMainUserInterfaceThread();
			// ActionText is notified only when its text changed. The getter runs twice here and
			// updates _totalUploadCount each time.
			if(_oldActionText != ActionText)
                OnPropertyChanged(nameof(ActionText));
			_oldActionText = ActionText;
			
			OnPropertyChanged(nameof(ButtonActionText));
			OnPropertyChanged(nameof(ButtonEnabled));
			OnPropertyChanged(nameof(ShowsSpinner));
		}

		public string DeviceImageSource
		{
			get
			{
				var name = _device.Name;
                // Order matters because names are matched by substring: "XRS2" and "SRS2" are
                // tested before "XRS" and "S2", so "XRS2 1234" yields XRS2.png, not XRS.png.
                if (name.Contains("XRS2"))
                    return "XRS2.png";
				else if (name.Contains("XRS"))
                    return "XRS.png";
                else if (name.Contains("SRS2"))
                    return "SRS2.png";
				else if (name.Contains("EziWeigh"))
					return "EW7i.png";
				else if (name.Contains("XRP"))
					return "XRP2.png";
				else if (name.Contains("S2"))
					return "S2.png";
				else if (name.Contains("S3"))
					return "S3.png";
				else if (name.Contains("3000"))
					return "XR3000.png";
				else if (name.Contains("5000"))
					return "XR5000.png";
				
				else
					return "warning_icon_grey.png";
			}
		}

		public string DeviceName
		{
			get
			{
				// Colons are stripped from the serial and the last four characters kept, e.g.
				// "AA:BB:CC:DD:EE:FF" becomes "AABBCCDDEEFF" and then " EEFF"; a shorter serial is
				// used whole.
				var serialDigits = _device.SerialNumber != null ? new string(_device.SerialNumber.ToCharArray().Where(ch => ch != ':').ToArray()) : "";
				var serialNumberChars = serialDigits.Length >= 4 ? " " + serialDigits.Substring(serialDigits.Length - 4, 4) : " " + serialDigits;
                var name = _device.Name;

                if (name == "Series 3000")
                    name = "XR3000";
				// Only debug builds append the serial suffix, and only for these three names;
				// otherwise the raw name is returned, with "Series 3000" shown as "XR3000".
				if (Constants.IsDebug)
				{
					if (name.Contains("EziWeigh"))
						return "EziWeigh" + serialNumberChars;
					if (name.Contains("XR3000"))
						return "XR3000" + serialNumberChars;
					if (name.Contains("ID3000"))
						return "ID3000" + serialNumberChars;
				}
				return name;
			}
		}

		public string DeviceNumber
		{
			get
			{
				// For these names the number is empty in release builds and the last four serial
				// characters, colons removed, in debug builds.
				if (_device.Name == "EziWeigh" || _device.Name == "XR3000" || _device.Name == "ID3000" || _device.Name == "Series 3000") {
					if (!Constants.IsDebug)
						return "";
					else
					{
						string serialNumberChars = _device.SerialNumber != null ? new string(_device.SerialNumber.ToCharArray().Where(ch => ch != ':').ToArray()) : "";
						string deviceNumber = serialNumberChars.Length >= 4 ? serialNumberChars.Substring(serialNumberChars.Length - 4, 4) : serialNumberChars;
						return deviceNumber;
					}
				}
				else
				{   
					// An S3 name ending in six zeros takes the last four characters of the serial
					// instead.
					if (_device.Name.StartsWith("S3"))
					{	
						//custom rule for S3
						if(_device.Name.EndsWith("000000"))
						{
							var deviceNameOnly = _device.SerialNumber.Substring(_device.SerialNumber.Length - 4);
							return deviceNameOnly;
						}
					}

					// A name with exactly one space or one hyphen yields the part after it, e.g.
					// "XRS 1234" gives "1234". Otherwise a known prefix is stripped, "XRP2i"
					// before "XRP2" and "XRS2" before "XRS", e.g. "XRP2i5678" gives "5678".
					if (_device.Name.Contains(" ") && _device.Name.Split(' ').Count() == 2)
					return _device.Name.Split(' ')[1];
					else if (_device.Name.Contains("-") && _device.Name.Split('-').Count() == 2)
						return _device.Name.Split('-')[1];
                    else if (_device.Name.StartsWith("XRP2i") )
                        return _device.Name.Length > 5 ? _device.Name.Substring(5) : "";
                    else if (_device.Name.StartsWith("XRP2"))
						return _device.Name.Length > 4 ? _device.Name.Substring(4) : "";
					else if (_device.Name.StartsWith("XRS2"))
                        return _device.Name.Length > 4 ? _device.Name.Substring(4) : "";
					else if (_device.Name.StartsWith("XRS"))
						return _device.Name.Length > 3 ? _device.Name.Substring(3) : "";
                    else
						return "";
				}
			}
		}

		/// <summary>
		/// Returns the model part of a name, mirroring DeviceNumber's split rules. "Series 3000" is
		/// tested first because its single space would otherwise yield "Series".
		/// </summary>
		public static string TrimDeviceNameToNameOnly(string nameAndSerialNumber) {
			if (nameAndSerialNumber.StartsWith("Series 3000"))
                return "XR3000";
			else if (nameAndSerialNumber.Contains(" ") && nameAndSerialNumber.Split(' ').Count() == 2)
                return nameAndSerialNumber.Split(' ')[0];
			else if (nameAndSerialNumber.Contains("-") && nameAndSerialNumber.Split('-').Count() == 2)
                return nameAndSerialNumber.Split('-')[0];
            else if (nameAndSerialNumber.StartsWith("XRP2i"))
                return "XRP2i";
            else if (nameAndSerialNumber.StartsWith("XRP2"))
				return "XRP2";
			else if (nameAndSerialNumber.StartsWith("XRS2"))
				return "XRS2";
			else if (nameAndSerialNumber.StartsWith("XRS"))
				return "XRS";
			else
				return nameAndSerialNumber;
		}

		public string DeviceNameOnly
		{
			get
			{
				return TrimDeviceNameToNameOnly(_device.Name);
			}
		}

		public bool RecentlySeen
		{
            // Compares against local time; anything seen less than five minutes ago counts as
            // recent.
            get => DateTime.Now.Subtract(_device.LastSeen).TotalMinutes < 5;
		}

		public ICommand OnClickCommand { get; set; }

		public string ActionText
		{
			get
			{
				// Rows that are neither disconnecting nor connected get empty text.
				if (_upperModel.IsDeviceDisconnecting(_device))
					return Translations.Translations.DeviceListCellViewModelDisconnecting;
				else if (!_upperModel.IsDeviceConnected(_device))
					return "";

				IScaleSynchronisation sync = _upperModel.ConnectedDeviceScaleSynchronisation;

				
				string connectedSerialNumber = _upperModel?.ConnectedDevice?.SerialNumber ?? "";
				IReadOnlyDictionary<string, ImmutableHashSet<SessionMeta>> pendingUploads = _upperModel.CloudSynchroniser?.UploadsPerDeviceMacAddress?.Value;
				// Pending uploads are keyed by the connected device's serial number; a missing key
				// counts as zero.
				int uploadsProgress = pendingUploads?.ContainsKey(connectedSerialNumber) == true ? pendingUploads[connectedSerialNumber].Count() : 0;

				// The upload branch is taken while synchronisation is idle and uploads are pending
				// or a batch total is still held. After a batch finishes, the "uploaded" text
				// stays until synchronisation starts or both counts are zero.
				if (!sync.SyncInProgress.Value && (uploadsProgress > 0 || _totalUploadCount > 0)) {    
					if (_device.Name.StartsWith("S3") || _device.Name.StartsWith("S2"))
					{	
						//custom rules for s3 and s2
						return "";
					}
					else{
						
						// Example: 3 pending on first pass sets the total to 3. Later 2 pending
						// gives uploaded 1, shown as "2 of 3". At 0 pending, uploaded equals the
						// total and the uploaded-sessions text appears.
						if(_totalUploadCount < 1)
						{
							_totalUploadCount = uploadsProgress;
						}

						int uploaded = _totalUploadCount - uploadsProgress;
						if (_totalUploadCount == uploaded)
							return _totalUploadCount == 1 ? Translations.Translations.DeviceListCellViewModelUploadedSession : string.Format(Translations.Translations.DeviceListCellViewModelUploadedSessions, _totalUploadCount);
						else if (_totalUploadCount == 1)
							return Translations.Translations.DeviceListCellViewModelUploadingSession;
						else
							return string.Format(Translations.Translations.DeviceListCellViewModelUploadingSessions, (uploaded + 1), _totalUploadCount).Replace("  ", " ");
					}
				}
				else
				{
					// Leaving the upload branch clears the batch total, so the next batch captures
					// a fresh one.
					_totalUploadCount = 0;
					if (_device.Name.StartsWith("S3") || _device.Name.StartsWith("S2"))
					{	
						//custom rules for s3 and s2
						return "";
					}
					else{
						
						// Idle with sessions still required shows the downloaded text. Otherwise
						// metadata download has its own text, and after that progress is "synced+1
						// of required", e.g. required 5 with 2 synced shows 3 of 5, with empty
						// text once they match.
						int sessionsToDownload = sync.SessionsRequiredForSyncing.Value;
						if (!sync.SyncInProgress.Value && sessionsToDownload > 0)
						{
							if (sessionsToDownload == 1)
								return Translations.Translations.DeviceListCellViewModelDownloadedSession;
							else
								return string.Format(Translations.Translations.DeviceListCellViewModelDownloadedSessions, sessionsToDownload);
						}
						else if (sync.DownloadingMetaInformation.Value)
							return Translations.Translations.DeviceListCellViewModelDownloadingInitialInformation;
						int sessionsDownloaded = sync.SessionsSynced.Value;
						if (sessionsToDownload == sessionsDownloaded)
							return "";
						else if (sessionsToDownload == 1)
							return Translations.Translations.DeviceListCellViewModelDownloadingSession;
						else
							return string.Format(Translations.Translations.DeviceListCellViewModelDownloadingSessions, (sessionsDownloaded + 1), sessionsToDownload);
					}	
					
				}
			}
		}

		public string ButtonActionText
		{
			get
			{
				// A connected S2 or S3 gets the weigh label, other connected devices get the
				// sessions label, and unconnected rows get connect.
				return _upperModel.IsDeviceConnected(_device) ? ((_device.Name.StartsWith("S2") || _device.Name.StartsWith("S3")) ? Translations.Translations.DeviceListCellViewModelWeigh : Translations.Translations.DeviceListCellViewModelSessions) : Translations.Translations.DeviceListCellViewModelConnect;
			}
		}

		public bool ShowsSpinner
		{
			get
			{
				if (_upperModel != null && _device != null) {
					// The spinner shows while connecting, while connected and downloading
					// metadata, while this device's BLE scale initialises, or while disconnecting.
					return (_upperModel.IsDeviceConnecting(_device) || (_upperModel.IsDeviceConnected(_device) && (_upperModel.ConnectedDeviceScaleSynchronisation?.DownloadingMetaInformation.Value ?? false)) || (_upperModel.IsInitialisingBleScale && _upperModel.ConnectedBleScale?.Device == _device) || _upperModel.IsDeviceDisconnecting(_device));
				} else {
					return false;
				}
			}
		}

		public string SerialNumber
		{
			get { return _device.SerialNumber; }
		}

        public bool ButtonEnabled
        {
            get
            {
                // && binds tighter than ||: enabled when the model is neither connecting nor
                // disconnecting, or when this row shows the spinner.
                return _upperModel.Status != ModelStatus.Disconnecting && _upperModel.Status != ModelStatus.Connecting || ShowsSpinner;
            }
        }
	}
}
