namespace DataLink.UI.Translations {
    using System;

    /// <summary>
    /// Strongly typed access to Translations.resx (generated in the form ResGen writes).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Translations {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Translations() {
        }

        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DataLink.UI.Translations.Translations", typeof(Translations).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AnimalMovementAnimalWithoutEid {
            get {
                return ResourceManager.GetString("AnimalMovementAnimalWithoutEid", resourceCulture);
            }
        }

        public static string AnimalMovementAnimalsWithoutEid {
            get {
                return ResourceManager.GetString("AnimalMovementAnimalsWithoutEid", resourceCulture);
            }
        }

        public static string AnimalPageTitle {
            get {
                return ResourceManager.GetString("AnimalPageTitle", resourceCulture);
            }
        }

        public static string Animals {
            get {
                return ResourceManager.GetString("Animals", resourceCulture);
            }
        }

        public static string Australia {
            get {
                return ResourceManager.GetString("Australia", resourceCulture);
            }
        }

        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }

        public static string CreateNaitMovementPageAnimalType {
            get {
                return ResourceManager.GetString("CreateNaitMovementPageAnimalType", resourceCulture);
            }
        }

        public static string CreateNaitMovementPageAnimalsBirthDate {
            get {
                return ResourceManager.GetString("CreateNaitMovementPageAnimalsBirthDate", resourceCulture);
            }
        }

        public static string CreateNaitMovementPageProductionType {
            get {
                return ResourceManager.GetString("CreateNaitMovementPageProductionType", resourceCulture);
            }
        }

        public static string CreateNaitMovementPageSpecies {
            get {
                return ResourceManager.GetString("CreateNaitMovementPageSpecies", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelBeef {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelBeef", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelCattle {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelCattle", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelDairy {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelDairy", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelDeer {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelDeer", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelDisposalMethodAnimalRenderingFacility {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelDisposalMethodAnimalRenderingFacility", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelDisposalMethodCarcaseDisposed {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelDisposalMethodCarcaseDisposed", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelDisposalMethodHomeKill {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelDisposalMethodHomeKill", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelReceiving {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelReceiving", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelRegistration {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelRegistration", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelSending {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelSending", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelTrophy {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelTrophy", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelUpdateToDeadStatus {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelUpdateToDeadStatus", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelVelvet {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelVelvet", resourceCulture);
            }
        }

        public static string CreateNaitMovementViewModelVenison {
            get {
                return ResourceManager.GetString("CreateNaitMovementViewModelVenison", resourceCulture);
            }
        }

        public static string CreateNlisMovementPageEmail {
            get {
                return ResourceManager.GetString("CreateNlisMovementPageEmail", resourceCulture);
            }
        }

        public static string CreateSnigMovementPageOptional {
            get {
                return ResourceManager.GetString("CreateSnigMovementPageOptional", resourceCulture);
            }
        }

        public static string CreateSnigMovementPageShareSnigFile {
            get {
                return ResourceManager.GetString("CreateSnigMovementPageShareSnigFile", resourceCulture);
            }
        }

        public static string CreateSnigMovementPageTitle {
            get {
                return ResourceManager.GetString("CreateSnigMovementPageTitle", resourceCulture);
            }
        }

        public static string CreateSnigMovementPageTruckNumber {
            get {
                return ResourceManager.GetString("CreateSnigMovementPageTruckNumber", resourceCulture);
            }
        }

        public static string Details {
            get {
                return ResourceManager.GetString("Details", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelConnect {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelConnect", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDisconnecting {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDisconnecting", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDownloadedSession {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDownloadedSession", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDownloadedSessions {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDownloadedSessions", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDownloadingInitialInformation {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDownloadingInitialInformation", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDownloadingSession {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDownloadingSession", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelDownloadingSessions {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelDownloadingSessions", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelSessions {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelSessions", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelUploadedSession {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelUploadedSession", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelUploadedSessions {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelUploadedSessions", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelUploadingSession {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelUploadingSession", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelUploadingSessions {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelUploadingSessions", resourceCulture);
            }
        }

        public static string DeviceListCellViewModelWeigh {
            get {
                return ResourceManager.GetString("DeviceListCellViewModelWeigh", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageDataLinkForAndroid {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageDataLinkForAndroid", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageDataLinkForPc {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageDataLinkForPc", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageFifthParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageFifthParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageFirstParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageFirstParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageFourthParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageFourthParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageSecondParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageSecondParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageSixthParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageSixthParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageThirdParagraph {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageThirdParagraph", resourceCulture);
            }
        }

        public static string DeviceNotSupportedPageTitle {
            get {
                return ResourceManager.GetString("DeviceNotSupportedPageTitle", resourceCulture);
            }
        }

        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }

        public static string FarmNameRequired {
            get {
                return ResourceManager.GetString("FarmNameRequired", resourceCulture);
            }
        }

        public static string FarmSetupPageCheckDetails {
            get {
                return ResourceManager.GetString("FarmSetupPageCheckDetails", resourceCulture);
            }
        }

        public static string FarmSetupPageThanks {
            get {
                return ResourceManager.GetString("FarmSetupPageThanks", resourceCulture);
            }
        }

        public static string FarmSetupPageTitle {
            get {
                return ResourceManager.GetString("FarmSetupPageTitle", resourceCulture);
            }
        }

        public static string FarmSetupViewModelFailedToGetFarm {
            get {
                return ResourceManager.GetString("FarmSetupViewModelFailedToGetFarm", resourceCulture);
            }
        }

        public static string FarmSetupViewModelFailedToUpdateFarm {
            get {
                return ResourceManager.GetString("FarmSetupViewModelFailedToUpdateFarm", resourceCulture);
            }
        }

        public static string ForgotPasswordPageForgotPassword {
            get {
                return ResourceManager.GetString("ForgotPasswordPageForgotPassword", resourceCulture);
            }
        }

        public static string ForgotPasswordPageText {
            get {
                return ResourceManager.GetString("ForgotPasswordPageText", resourceCulture);
            }
        }

        public static string ForgotPasswordViewModelFailed {
            get {
                return ResourceManager.GetString("ForgotPasswordViewModelFailed", resourceCulture);
            }
        }

        public static string ForgotPasswordViewModelPasswordReset {
            get {
                return ResourceManager.GetString("ForgotPasswordViewModelPasswordReset", resourceCulture);
            }
        }

        public static string HomeCarouselSlideOne {
            get {
                return ResourceManager.GetString("HomeCarouselSlideOne", resourceCulture);
            }
        }

        public static string HomeCarouselSlideThree {
            get {
                return ResourceManager.GetString("HomeCarouselSlideThree", resourceCulture);
            }
        }

        public static string HomeCarouselSlideTwo {
            get {
                return ResourceManager.GetString("HomeCarouselSlideTwo", resourceCulture);
            }
        }

        public static string HomePageLogin {
            get {
                return ResourceManager.GetString("HomePageLogin", resourceCulture);
            }
        }

        public static string HomePageSignUp {
            get {
                return ResourceManager.GetString("HomePageSignUp", resourceCulture);
            }
        }

        public static string LiveWeightPageKgs {
            get {
                return ResourceManager.GetString("LiveWeightPageKgs", resourceCulture);
            }
        }

        public static string LiveWeightPagePounds {
            get {
                return ResourceManager.GetString("LiveWeightPagePounds", resourceCulture);
            }
        }

        public static string LivestockLoginSettingsViewModelInvalidEmail {
            get {
                return ResourceManager.GetString("LivestockLoginSettingsViewModelInvalidEmail", resourceCulture);
            }
        }

        public static string LivstockConnectionNoInternetMessage {
            get {
                return ResourceManager.GetString("LivstockConnectionNoInternetMessage", resourceCulture);
            }
        }

        public static string LoginError {
            get {
                return ResourceManager.GetString("LoginError", resourceCulture);
            }
        }

        public static string NaitSettingsRequired {
            get {
                return ResourceManager.GetString("NaitSettingsRequired", resourceCulture);
            }
        }

        public static string NewZealand {
            get {
                return ResourceManager.GetString("NewZealand", resourceCulture);
            }
        }

        public static string NlisSessingsPageDatalink {
            get {
                return ResourceManager.GetString("NlisSessingsPageDatalink", resourceCulture);
            }
        }

        public static string NlisSettingsPageAccountType {
            get {
                return ResourceManager.GetString("NlisSettingsPageAccountType", resourceCulture);
            }
        }

        public static string NlisSettingsPagePassword {
            get {
                return ResourceManager.GetString("NlisSettingsPagePassword", resourceCulture);
            }
        }

        public static string NlisSettingsPageSave {
            get {
                return ResourceManager.GetString("NlisSettingsPageSave", resourceCulture);
            }
        }

        public static string NlisSettingsPageSignOut {
            get {
                return ResourceManager.GetString("NlisSettingsPageSignOut", resourceCulture);
            }
        }

        public static string NlisSettingsPageThanks {
            get {
                return ResourceManager.GetString("NlisSettingsPageThanks", resourceCulture);
            }
        }

        public static string NlisSettingsPageTitle {
            get {
                return ResourceManager.GetString("NlisSettingsPageTitle", resourceCulture);
            }
        }

        public static string NlisSettingsPageUsername {
            get {
                return ResourceManager.GetString("NlisSettingsPageUsername", resourceCulture);
            }
        }

        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }

        public static string NoInternetConnection {
            get {
                return ResourceManager.GetString("NoInternetConnection", resourceCulture);
            }
        }

        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }

        public static string Region {
            get {
                return ResourceManager.GetString("Region", resourceCulture);
            }
        }

        public static string SelectFarmForSessionToUploadTo {
            get {
                return ResourceManager.GetString("SelectFarmForSessionToUploadTo", resourceCulture);
            }
        }

        public static string SelectFarmForSessionsToUploadTo {
            get {
                return ResourceManager.GetString("SelectFarmForSessionsToUploadTo", resourceCulture);
            }
        }

        public static string ServerTimeoutError {
            get {
                return ResourceManager.GetString("ServerTimeoutError", resourceCulture);
            }
        }

        public static string SessionDetailsViewModelOneRowFailed {
            get {
                return ResourceManager.GetString("SessionDetailsViewModelOneRowFailed", resourceCulture);
            }
        }

        public static string SessionDetailsViewModelRowsFailed {
            get {
                return ResourceManager.GetString("SessionDetailsViewModelRowsFailed", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBattery {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBattery", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBatteryChargeLevel {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBatteryChargeLevel", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBatteryVoltage {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBatteryVoltage", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBluetooth {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBluetooth", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBluetoothFirmwareRevision {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBluetoothFirmwareRevision", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBluetoothFirmwareVersion {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBluetoothFirmwareVersion", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsBluetoothMACaddress {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsBluetoothMACaddress", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadBars {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadBars", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadbarADCNoise {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadbarADCNoise", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadbarCellCode {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadbarCellCode", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadbarLoadCell {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadbarLoadCell", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadbarMicroVolts {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadbarMicroVolts", resourceCulture);
            }
        }

        public static string SessionRecordingDiagnosticsLoadbarSpanCalibrated {
            get {
                return ResourceManager.GetString("SessionRecordingDiagnosticsLoadbarSpanCalibrated", resourceCulture);
            }
        }

        public static string SessionRecordingPageRecordButtonText {
            get {
                return ResourceManager.GetString("SessionRecordingPageRecordButtonText", resourceCulture);
            }
        }

        public static string SessionRecordingSettingsPageDiagnostics {
            get {
                return ResourceManager.GetString("SessionRecordingSettingsPageDiagnostics", resourceCulture);
            }
        }

        public static string SessionRecordingSettingsResolution {
            get {
                return ResourceManager.GetString("SessionRecordingSettingsResolution", resourceCulture);
            }
        }

        public static string SessionUploadGenericError {
            get {
                return ResourceManager.GetString("SessionUploadGenericError", resourceCulture);
            }
        }

        public static string SessionViewModelDeletedFromFarm {
            get {
                return ResourceManager.GetString("SessionViewModelDeletedFromFarm", resourceCulture);
            }
        }

        public static string SessionViewModelDownloaded {
            get {
                return ResourceManager.GetString("SessionViewModelDownloaded", resourceCulture);
            }
        }

        public static string SessionViewModelDownloading {
            get {
                return ResourceManager.GetString("SessionViewModelDownloading", resourceCulture);
            }
        }

        public static string SessionViewModelFailedToDownload {
            get {
                return ResourceManager.GetString("SessionViewModelFailedToDownload", resourceCulture);
            }
        }

        public static string SessionViewModelFailedToUpload {
            get {
                return ResourceManager.GetString("SessionViewModelFailedToUpload", resourceCulture);
            }
        }

        public static string SessionViewModelFailedToUploadTo {
            get {
                return ResourceManager.GetString("SessionViewModelFailedToUploadTo", resourceCulture);
            }
        }

        public static string SessionViewModelNoFarmAllocated {
            get {
                return ResourceManager.GetString("SessionViewModelNoFarmAllocated", resourceCulture);
            }
        }

        public static string SessionViewModelOneRecord {
            get {
                return ResourceManager.GetString("SessionViewModelOneRecord", resourceCulture);
            }
        }

        public static string SessionViewModelRecordds {
            get {
                return ResourceManager.GetString("SessionViewModelRecordds", resourceCulture);
            }
        }

        public static string SessionViewModelUnknown {
            get {
                return ResourceManager.GetString("SessionViewModelUnknown", resourceCulture);
            }
        }

        public static string SessionViewModelUploaded {
            get {
                return ResourceManager.GetString("SessionViewModelUploaded", resourceCulture);
            }
        }

        public static string SessionViewModelUploadedTo {
            get {
                return ResourceManager.GetString("SessionViewModelUploadedTo", resourceCulture);
            }
        }

        public static string SessionViewModelUploading {
            get {
                return ResourceManager.GetString("SessionViewModelUploading", resourceCulture);
            }
        }

        public static string SessionViewModelWaitingForDownload {
            get {
                return ResourceManager.GetString("SessionViewModelWaitingForDownload", resourceCulture);
            }
        }

        public static string SessionViewModelWaitingToUploadToFarm {
            get {
                return ResourceManager.GetString("SessionViewModelWaitingToUploadToFarm", resourceCulture);
            }
        }

        public static string SettingsPageCountry {
            get {
                return ResourceManager.GetString("SettingsPageCountry", resourceCulture);
            }
        }

        public static string SettingsViewModelOther {
            get {
                return ResourceManager.GetString("SettingsViewModelOther", resourceCulture);
            }
        }

        public static string SetupDevicesPageConnectAnotherDevice {
            get {
                return ResourceManager.GetString("SetupDevicesPageConnectAnotherDevice", resourceCulture);
            }
        }

        public static string SetupDevicesPageSelectYourDevice {
            get {
                return ResourceManager.GetString("SetupDevicesPageSelectYourDevice", resourceCulture);
            }
        }

        public static string SkipRegistrationAndLogin {
            get {
                return ResourceManager.GetString("SkipRegistrationAndLogin", resourceCulture);
            }
        }

        public static string SpanCalibration {
            get {
                return ResourceManager.GetString("SpanCalibration", resourceCulture);
            }
        }

        public static string SpanCalibrationBeginCalibration {
            get {
                return ResourceManager.GetString("SpanCalibrationBeginCalibration", resourceCulture);
            }
        }

        public static string SpanCalibrationBeginWeighing {
            get {
                return ResourceManager.GetString("SpanCalibrationBeginWeighing", resourceCulture);
            }
        }

        public static string SpanCalibrationClearCalibration {
            get {
                return ResourceManager.GetString("SpanCalibrationClearCalibration", resourceCulture);
            }
        }

        public static string SpanCalibrationIntroMessageOne {
            get {
                return ResourceManager.GetString("SpanCalibrationIntroMessageOne", resourceCulture);
            }
        }

        public static string SpanCalibrationIntroMessageThree {
            get {
                return ResourceManager.GetString("SpanCalibrationIntroMessageThree", resourceCulture);
            }
        }

        public static string SpanCalibrationIntroMessageTwo {
            get {
                return ResourceManager.GetString("SpanCalibrationIntroMessageTwo", resourceCulture);
            }
        }

        public static string SpanCalibrationMAXIMUM_WEIGHT {
            get {
                return ResourceManager.GetString("SpanCalibrationMAXIMUM_WEIGHT", resourceCulture);
            }
        }

        public static string SpanCalibrationMaximumWeight {
            get {
                return ResourceManager.GetString("SpanCalibrationMaximumWeight", resourceCulture);
            }
        }

        public static string SpanCalibrationNextStep {
            get {
                return ResourceManager.GetString("SpanCalibrationNextStep", resourceCulture);
            }
        }

        public static string SpanCalibrationResolutionSelection {
            get {
                return ResourceManager.GetString("SpanCalibrationResolutionSelection", resourceCulture);
            }
        }

        public static string SpanCalibrationResolutionSelectionMessageOne {
            get {
                return ResourceManager.GetString("SpanCalibrationResolutionSelectionMessageOne", resourceCulture);
            }
        }

        public static string SpanCalibrationResolutionSelectionMessageTwo {
            get {
                return ResourceManager.GetString("SpanCalibrationResolutionSelectionMessageTwo", resourceCulture);
            }
        }

        public static string SpanCalibrationStepFive {
            get {
                return ResourceManager.GetString("SpanCalibrationStepFive", resourceCulture);
            }
        }

        public static string SpanCalibrationStepFour {
            get {
                return ResourceManager.GetString("SpanCalibrationStepFour", resourceCulture);
            }
        }

        public static string SpanCalibrationStepOne {
            get {
                return ResourceManager.GetString("SpanCalibrationStepOne", resourceCulture);
            }
        }

        public static string SpanCalibrationStepThree {
            get {
                return ResourceManager.GetString("SpanCalibrationStepThree", resourceCulture);
            }
        }

        public static string SpanCalibrationStepTwo {
            get {
                return ResourceManager.GetString("SpanCalibrationStepTwo", resourceCulture);
            }
        }

        public static string SpanCalibrationSuccess {
            get {
                return ResourceManager.GetString("SpanCalibrationSuccess", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightCalibrate {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightCalibrate", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightCalibration {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightCalibration", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightValue {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightValue", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightValueMessageOne {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightValueMessageOne", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightValuePlaceholder {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightValuePlaceholder", resourceCulture);
            }
        }

        public static string SpanCalibrationZeroCalibration {
            get {
                return ResourceManager.GetString("SpanCalibrationZeroCalibration", resourceCulture);
            }
        }

        public static string SpanCalibrationZeroCalibrationMessage {
            get {
                return ResourceManager.GetString("SpanCalibrationZeroCalibrationMessage", resourceCulture);
            }
        }

        public static string SpanCalibrationLoadbarCapacityMessageOne {
            get {
                return ResourceManager.GetString("SpanCalibrationLoadbarCapacityMessageOne", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightValueMessageThree {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightValueMessageThree", resourceCulture);
            }
        }

        public static string SpanCalibrationTestWeightCalibrationMessage {
            get {
                return ResourceManager.GetString("SpanCalibrationTestWeightCalibrationMessage", resourceCulture);
            }
        }

        public static string SpanCalibrationSuccessMessage {
            get {
                return ResourceManager.GetString("SpanCalibrationSuccessMessage", resourceCulture);
            }
        }

        public static string UPLOAD {
            get {
                return ResourceManager.GetString("UPLOAD", resourceCulture);
            }
        }

        public static string Uruguay {
            get {
                return ResourceManager.GetString("Uruguay", resourceCulture);
            }
        }

        public static string WifiConnectPageStepFive {
            get {
                return ResourceManager.GetString("WifiConnectPageStepFive", resourceCulture);
            }
        }

        public static string WifiConnectPageStepFiveLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepFiveLabel", resourceCulture);
            }
        }

        public static string WifiConnectPageStepFour {
            get {
                return ResourceManager.GetString("WifiConnectPageStepFour", resourceCulture);
            }
        }

        public static string WifiConnectPageStepFourLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepFourLabel", resourceCulture);
            }
        }

        public static string WifiConnectPageStepOne {
            get {
                return ResourceManager.GetString("WifiConnectPageStepOne", resourceCulture);
            }
        }

        public static string WifiConnectPageStepOneLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepOneLabel", resourceCulture);
            }
        }

        public static string WifiConnectPageStepSix {
            get {
                return ResourceManager.GetString("WifiConnectPageStepSix", resourceCulture);
            }
        }

        public static string WifiConnectPageStepSixLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepSixLabel", resourceCulture);
            }
        }

        public static string WifiConnectPageStepThree {
            get {
                return ResourceManager.GetString("WifiConnectPageStepThree", resourceCulture);
            }
        }

        public static string WifiConnectPageStepThreeLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepThreeLabel", resourceCulture);
            }
        }

        public static string WifiConnectPageStepTwo {
            get {
                return ResourceManager.GetString("WifiConnectPageStepTwo", resourceCulture);
            }
        }

        public static string WifiConnectPageStepTwoLabel {
            get {
                return ResourceManager.GetString("WifiConnectPageStepTwoLabel", resourceCulture);
            }
        }

        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }

        public static string kAnimalCountHeaderName {
            get {
                return ResourceManager.GetString("kAnimalCountHeaderName", resourceCulture);
            }
        }

        public static string kDateHeaderName {
            get {
                return ResourceManager.GetString("kDateHeaderName", resourceCulture);
            }
        }

        public static string kTimeHeaderName {
            get {
                return ResourceManager.GetString("kTimeHeaderName", resourceCulture);
            }
        }

        public static string kVIDHeaderName {
            get {
                return ResourceManager.GetString("kVIDHeaderName", resourceCulture);
            }
        }

        public static string kWeightHeaderName {
            get {
                return ResourceManager.GetString("kWeightHeaderName", resourceCulture);
            }
        }
    }
}
