namespace Portable.Localization {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class AppStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Portable.Localization.AppStrings", typeof(AppStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Переопределяет свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AllSubscriptions {
            get {
                return ResourceManager.GetString("AllSubscriptions", resourceCulture);
            }
        }
        
        public static string AnErrorOccurredWhileUpdatingTheCollection {
            get {
                return ResourceManager.GetString("AnErrorOccurredWhileUpdatingTheCollection", resourceCulture);
            }
        }
        
        public static string AnnotationBoard_toolStripLabel1 {
            get {
                return ResourceManager.GetString("AnnotationBoard_toolStripLabel1", resourceCulture);
            }
        }
        
        public static string ApplicationName {
            get {
                return ResourceManager.GetString("ApplicationName", resourceCulture);
            }
        }
        
        public static string AuthorsTooltipTitle {
            get {
                return ResourceManager.GetString("AuthorsTooltipTitle", resourceCulture);
            }
        }
        
        public static string Available {
            get {
                return ResourceManager.GetString("Available", resourceCulture);
            }
        }
        
        public static string PeltenoProUrl {
            get {
                return ResourceManager.GetString("PeltenoProUrl", resourceCulture);
            }
        }
        
        public static string BindWithDevice {
            get {
                return ResourceManager.GetString("BindWithDevice", resourceCulture);
            }
        }
        
        public static string BlankTitle {
            get {
                return ResourceManager.GetString("BlankTitle", resourceCulture);
            }
        }
        
        public static string BundleUriPath {
            get {
                return ResourceManager.GetString("BundleUriPath", resourceCulture);
            }
        }
        
        public static string BundleUriScheme {
            get {
                return ResourceManager.GetString("BundleUriScheme", resourceCulture);
            }
        }
        
        public static string CancelingContentDownloading {
            get {
                return ResourceManager.GetString("CancelingContentDownloading", resourceCulture);
            }
        }
        
        public static string CantFindContainerItem {
            get {
                return ResourceManager.GetString("CantFindContainerItem", resourceCulture);
            }
        }
        
        public static string CantOpenContainerItem {
            get {
                return ResourceManager.GetString("CantOpenContainerItem", resourceCulture);
            }
        }
        
        public static string CantParseLinkErrorWithFormat {
            get {
                return ResourceManager.GetString("CantParseLinkErrorWithFormat", resourceCulture);
            }
        }
        
        public static string CantPlayContainerItemOnDevice {
            get {
                return ResourceManager.GetString("CantPlayContainerItemOnDevice", resourceCulture);
            }
        }
        
        public static string CantReturnContent {
            get {
                return ResourceManager.GetString("CantReturnContent", resourceCulture);
            }
        }
        
        public static string CantSaveContainerItem {
            get {
                return ResourceManager.GetString("CantSaveContainerItem", resourceCulture);
            }
        }
        
        public static string CantUnbindContent {
            get {
                return ResourceManager.GetString("CantUnbindContent", resourceCulture);
            }
        }
        
        public static string ChooseKey {
            get {
                return ResourceManager.GetString("ChooseKey", resourceCulture);
            }
        }
        
        public static string ClosingOpenedContent {
            get {
                return ResourceManager.GetString("ClosingOpenedContent", resourceCulture);
            }
        }
        
        public static string CollectionItemView_bDownload {
            get {
                return ResourceManager.GetString("CollectionItemView_bDownload", resourceCulture);
            }
        }
        
        public static string CollectionItemView_bRemove {
            get {
                return ResourceManager.GetString("CollectionItemView_bRemove", resourceCulture);
            }
        }
        
        public static string CollectionLoadingText {
            get {
                return ResourceManager.GetString("CollectionLoadingText", resourceCulture);
            }
        }
        
        public static string CollectionRefreshingText {
            get {
                return ResourceManager.GetString("CollectionRefreshingText", resourceCulture);
            }
        }
        
        public static string CollectionTitle {
            get {
                return ResourceManager.GetString("CollectionTitle", resourceCulture);
            }
        }
        
        public static string CommandLineArgumentFail {
            get {
                return ResourceManager.GetString("CommandLineArgumentFail", resourceCulture);
            }
        }
        
        public static string ContainerHasNoItemError {
            get {
                return ResourceManager.GetString("ContainerHasNoItemError", resourceCulture);
            }
        }
        
        public static string Content {
            get {
                return ResourceManager.GetString("Content", resourceCulture);
            }
        }
        
        public static string ContentDoesNotExistGoToPortal {
            get {
                return ResourceManager.GetString("ContentDoesNotExistGoToPortal", resourceCulture);
            }
        }
        
        public static string ContentDownloadError {
            get {
                return ResourceManager.GetString("ContentDownloadError", resourceCulture);
            }
        }
        
        public static string ContentExistsButNotDownloaded {
            get {
                return ResourceManager.GetString("ContentExistsButNotDownloaded", resourceCulture);
            }
        }
        
        public static string ContextMenu_CopyLink {
            get {
                return ResourceManager.GetString("ContextMenu_CopyLink", resourceCulture);
            }
        }
        
        public static string ContextMenu_MakeNote {
            get {
                return ResourceManager.GetString("ContextMenu_MakeNote", resourceCulture);
            }
        }
        
        public static string DeleteDeviceNotImplementedMessage {
            get {
                return ResourceManager.GetString("DeleteDeviceNotImplementedMessage", resourceCulture);
            }
        }
        
        public static string DongleManager_BindToDevicePrompt {
            get {
                return ResourceManager.GetString("DongleManager_BindToDevicePrompt", resourceCulture);
            }
        }
        
        public static string DoNotUseKey {
            get {
                return ResourceManager.GetString("DoNotUseKey", resourceCulture);
            }
        }
        
        public static string EmailEmptyError {
            get {
                return ResourceManager.GetString("EmailEmptyError", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorCheckingLicense {
            get {
                return ResourceManager.GetString("ErrorCheckingLicense", resourceCulture);
            }
        }
        
        public static string ErrorOpeningFileWithFormat {
            get {
                return ResourceManager.GetString("ErrorOpeningFileWithFormat", resourceCulture);
            }
        }
        
        public static string ExceptionArgumentForm_bSend {
            get {
                return ResourceManager.GetString("ExceptionArgumentForm_bSend", resourceCulture);
            }
        }
        
        public static string ExceptionArgumentForm_bSendWithoutParams {
            get {
                return ResourceManager.GetString("ExceptionArgumentForm_bSendWithoutParams", resourceCulture);
            }
        }
        
        public static string ExceptionArgumentForm_label1 {
            get {
                return ResourceManager.GetString("ExceptionArgumentForm_label1", resourceCulture);
            }
        }
        
        public static string ExceptionArgumentForm_label2 {
            get {
                return ResourceManager.GetString("ExceptionArgumentForm_label2", resourceCulture);
            }
        }
        
        public static string ExceptionArgumentForm_label3 {
            get {
                return ResourceManager.GetString("ExceptionArgumentForm_label3", resourceCulture);
            }
        }
        
        public static string ExitFromTheCurrentProfileUserRequest {
            get {
                return ResourceManager.GetString("ExitFromTheCurrentProfileUserRequest", resourceCulture);
            }
        }
        
        public static string ExpirationDate {
            get {
                return ResourceManager.GetString("ExpirationDate", resourceCulture);
            }
        }
        
        public static string FeedTitle {
            get {
                return ResourceManager.GetString("FeedTitle", resourceCulture);
            }
        }
        
        public static string FileDeleteError {
            get {
                return ResourceManager.GetString("FileDeleteError", resourceCulture);
            }
        }
        
        public static string FileNotFoundTemplate {
            get {
                return ResourceManager.GetString("FileNotFoundTemplate", resourceCulture);
            }
        }
        
        public static string InformationTitle {
            get {
                return ResourceManager.GetString("InformationTitle", resourceCulture);
            }
        }
        
        public static string InvalidBundleSignatureOrLicense {
            get {
                return ResourceManager.GetString("InvalidBundleSignatureOrLicense", resourceCulture);
            }
        }
        
        public static string InvalidUriException_EmptyInternalPath {
            get {
                return ResourceManager.GetString("InvalidUriException_EmptyInternalPath", resourceCulture);
            }
        }
        
        public static string InvalidUriException_InvalidInternalUri {
            get {
                return ResourceManager.GetString("InvalidUriException_InvalidInternalUri", resourceCulture);
            }
        }
        
        public static string InvalidUriException_InvalidUri {
            get {
                return ResourceManager.GetString("InvalidUriException_InvalidUri", resourceCulture);
            }
        }
        
        public static string InvalidUriException_NotAllowedScheme {
            get {
                return ResourceManager.GetString("InvalidUriException_NotAllowedScheme", resourceCulture);
            }
        }
        
        public static string InvalidUserNameOrLogin {
            get {
                return ResourceManager.GetString("InvalidUserNameOrLogin", resourceCulture);
            }
        }
        
        public static string KeyInitializationFailure {
            get {
                return ResourceManager.GetString("KeyInitializationFailure", resourceCulture);
            }
        }
        
        public static string KeyInitializationSuccess {
            get {
                return ResourceManager.GetString("KeyInitializationSuccess", resourceCulture);
            }
        }
        
        public static string KeyNameBindedWithDevice {
            get {
                return ResourceManager.GetString("KeyNameBindedWithDevice", resourceCulture);
            }
        }
        
        public static string KeyNameDemo {
            get {
                return ResourceManager.GetString("KeyNameDemo", resourceCulture);
            }
        }
        
        public static string KeyNameMicroSd {
            get {
                return ResourceManager.GetString("KeyNameMicroSd", resourceCulture);
            }
        }
        
        public static string KeyNameUsb {
            get {
                return ResourceManager.GetString("KeyNameUsb", resourceCulture);
            }
        }
        
        public static string KeyNotDefined {
            get {
                return ResourceManager.GetString("KeyNotDefined", resourceCulture);
            }
        }
        
        public static string KeyTooltipTitle {
            get {
                return ResourceManager.GetString("KeyTooltipTitle", resourceCulture);
            }
        }
        
        public static string LeaseBindErrorSuggestion {
            get {
                return ResourceManager.GetString("LeaseBindErrorSuggestion", resourceCulture);
            }
        }
        
        public static string LinkProcessingFail {
            get {
                return ResourceManager.GetString("LinkProcessingFail", resourceCulture);
            }
        }
        
        public static string LinkWillBeOpenedInExternalApplication {
            get {
                return ResourceManager.GetString("LinkWillBeOpenedInExternalApplication", resourceCulture);
            }
        }
        
        public static string Loading {
            get {
                return ResourceManager.GetString("Loading", resourceCulture);
            }
        }
        
        public static string LoginTitle {
            get {
                return ResourceManager.GetString("LoginTitle", resourceCulture);
            }
        }
        
        public static string LogoutConfirmationText {
            get {
                return ResourceManager.GetString("LogoutConfirmationText", resourceCulture);
            }
        }
        
        public static string LogoutConfirmationTitle {
            get {
                return ResourceManager.GetString("LogoutConfirmationTitle", resourceCulture);
            }
        }
        
        public static string MainForm_bClearSearch {
            get {
                return ResourceManager.GetString("MainForm_bClearSearch", resourceCulture);
            }
        }
        
        public static string MainForm_bScaleUserInterfaceLargeToolTip {
            get {
                return ResourceManager.GetString("MainForm_bScaleUserInterfaceLargeToolTip", resourceCulture);
            }
        }
        
        public static string MainForm_bScaleUserInterfaceNormalToolTip {
            get {
                return ResourceManager.GetString("MainForm_bScaleUserInterfaceNormalToolTip", resourceCulture);
            }
        }
        
        public static string MainForm_bSettings {
            get {
                return ResourceManager.GetString("MainForm_bSettings", resourceCulture);
            }
        }
        
        public static string MainForm_lSearchText {
            get {
                return ResourceManager.GetString("MainForm_lSearchText", resourceCulture);
            }
        }
        
        public static string MainForm_odFileFilter {
            get {
                return ResourceManager.GetString("MainForm_odFileFilter", resourceCulture);
            }
        }
        
        public static string MainForm_tabPage1 {
            get {
                return ResourceManager.GetString("MainForm_tabPage1", resourceCulture);
            }
        }
        
        public static string MainForm_Text {
            get {
                return ResourceManager.GetString("MainForm_Text", resourceCulture);
            }
        }
        
        public static string MainForm_tsbExitFromProfile {
            get {
                return ResourceManager.GetString("MainForm_tsbExitFromProfile", resourceCulture);
            }
        }
        
        public static string MainForm_tsbOpenDownloading {
            get {
                return ResourceManager.GetString("MainForm_tsbOpenDownloading", resourceCulture);
            }
        }
        
        public static string MainForm_tsbOpenDownloadingToolTip {
            get {
                return ResourceManager.GetString("MainForm_tsbOpenDownloadingToolTip", resourceCulture);
            }
        }
        
        public static string MainForm_tsbOpenFromFile {
            get {
                return ResourceManager.GetString("MainForm_tsbOpenFromFile", resourceCulture);
            }
        }
        
        public static string MainForm_tsbOpenFromFileToolTip {
            get {
                return ResourceManager.GetString("MainForm_tsbOpenFromFileToolTip", resourceCulture);
            }
        }
        
        public static string MainForm_tsbUpdate {
            get {
                return ResourceManager.GetString("MainForm_tsbUpdate", resourceCulture);
            }
        }
        
        public static string MainForm_tslSubscriptions {
            get {
                return ResourceManager.GetString("MainForm_tslSubscriptions", resourceCulture);
            }
        }
        
        public static string Migration_MainInstruction {
            get {
                return ResourceManager.GetString("Migration_MainInstruction", resourceCulture);
            }
        }
        
        public static string MigrationUserApproved {
            get {
                return ResourceManager.GetString("MigrationUserApproved", resourceCulture);
            }
        }
        
        public static string Notes_ImSign {
            get {
                return ResourceManager.GetString("Notes_ImSign", resourceCulture);
            }
        }
        
        public static string Notes_Remove {
            get {
                return ResourceManager.GetString("Notes_Remove", resourceCulture);
            }
        }
        
        public static string Notes_Reply {
            get {
                return ResourceManager.GetString("Notes_Reply", resourceCulture);
            }
        }
        
        public static string Notes_Save {
            get {
                return ResourceManager.GetString("Notes_Save", resourceCulture);
            }
        }
        
        public static string Notes_TypeYourReplyHere {
            get {
                return ResourceManager.GetString("Notes_TypeYourReplyHere", resourceCulture);
            }
        }
        
        public static string Notes_TypeYourTextHere {
            get {
                return ResourceManager.GetString("Notes_TypeYourTextHere", resourceCulture);
            }
        }
        
        public static string NoText {
            get {
                return ResourceManager.GetString("NoText", resourceCulture);
            }
        }
        
        public static string OkText {
            get {
                return ResourceManager.GetString("OkText", resourceCulture);
            }
        }
        
        public static string PageNotFoundError {
            get {
                return ResourceManager.GetString("PageNotFoundError", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bAdditionals {
            get {
                return ResourceManager.GetString("PDFReaderView_bAdditionals", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bAnnotationBoard {
            get {
                return ResourceManager.GetString("PDFReaderView_bAnnotationBoard", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bClearSearch {
            get {
                return ResourceManager.GetString("PDFReaderView_bClearSearch", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bModeOnePage {
            get {
                return ResourceManager.GetString("PDFReaderView_bModeOnePage", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bModeScrolling {
            get {
                return ResourceManager.GetString("PDFReaderView_bModeScrolling", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bModeTwoPage {
            get {
                return ResourceManager.GetString("PDFReaderView_bModeTwoPage", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bModeTwoPageRight {
            get {
                return ResourceManager.GetString("PDFReaderView_bModeTwoPageRight", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bPageDown {
            get {
                return ResourceManager.GetString("PDFReaderView_bPageDown", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bPageUp {
            get {
                return ResourceManager.GetString("PDFReaderView_bPageUp", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bPrintDocument {
            get {
                return ResourceManager.GetString("PDFReaderView_bPrintDocument", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bSearchNextToolTip {
            get {
                return ResourceManager.GetString("PDFReaderView_bSearchNextToolTip", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bSearchPrevToolTip {
            get {
                return ResourceManager.GetString("PDFReaderView_bSearchPrevToolTip", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bViewOutline {
            get {
                return ResourceManager.GetString("PDFReaderView_bViewOutline", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bZoomIn {
            get {
                return ResourceManager.GetString("PDFReaderView_bZoomIn", resourceCulture);
            }
        }
        
        public static string PDFReaderView_bZoomOut {
            get {
                return ResourceManager.GetString("PDFReaderView_bZoomOut", resourceCulture);
            }
        }
        
        public static string PDFReaderView_copyTextToolStripMenuItem {
            get {
                return ResourceManager.GetString("PDFReaderView_copyTextToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string PDFReaderView_label1 {
            get {
                return ResourceManager.GetString("PDFReaderView_label1", resourceCulture);
            }
        }
        
        public static string PDFReaderView_label2 {
            get {
                return ResourceManager.GetString("PDFReaderView_label2", resourceCulture);
            }
        }
        
        public static string PDFReaderView_newNoteToolStripMenuItem {
            get {
                return ResourceManager.GetString("PDFReaderView_newNoteToolStripMenuItem", resourceCulture);
            }
        }
        
        public static string PDFReaderView_toolStripLabel1 {
            get {
                return ResourceManager.GetString("PDFReaderView_toolStripLabel1", resourceCulture);
            }
        }
        
        public static string ProcessPostfix {
            get {
                return ResourceManager.GetString("ProcessPostfix", resourceCulture);
            }
        }
        
        public static string ProfileManage_HasNoProfile {
            get {
                return ResourceManager.GetString("ProfileManage_HasNoProfile", resourceCulture);
            }
        }
        
        public static string ProfileSelect_bLoadProfile {
            get {
                return ResourceManager.GetString("ProfileSelect_bLoadProfile", resourceCulture);
            }
        }
        
        public static string ProfileSelect_cbAutoLogin {
            get {
                return ResourceManager.GetString("ProfileSelect_cbAutoLogin", resourceCulture);
            }
        }
        
        public static string ProfileSelect_lLogin {
            get {
                return ResourceManager.GetString("ProfileSelect_lLogin", resourceCulture);
            }
        }
        
        public static string ProfileSelect_lnkRegister {
            get {
                return ResourceManager.GetString("ProfileSelect_lnkRegister", resourceCulture);
            }
        }
        
        public static string ProfileSelect_lPassword {
            get {
                return ResourceManager.GetString("ProfileSelect_lPassword", resourceCulture);
            }
        }
        
        public static string RemoveFromThisDevice {
            get {
                return ResourceManager.GetString("RemoveFromThisDevice", resourceCulture);
            }
        }
        
        public static string RestartConfirmation {
            get {
                return ResourceManager.GetString("RestartConfirmation", resourceCulture);
            }
        }
        
        public static string ReturnToFundAndRemoveFromThisDevice {
            get {
                return ResourceManager.GetString("ReturnToFundAndRemoveFromThisDevice", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchedForText {
            get {
                return ResourceManager.GetString("SearchedForText", resourceCulture);
            }
        }
        
        public static string SearchMinimumConstraintError {
            get {
                return ResourceManager.GetString("SearchMinimumConstraintError", resourceCulture);
            }
        }
        
        public static string SearchTextWasNotFound {
            get {
                return ResourceManager.GetString("SearchTextWasNotFound", resourceCulture);
            }
        }
        
        public static string SearchTotalPagePrefix {
            get {
                return ResourceManager.GetString("SearchTotalPagePrefix", resourceCulture);
            }
        }
        
        public static string SettingsForm_bAdd {
            get {
                return ResourceManager.GetString("SettingsForm_bAdd", resourceCulture);
            }
        }
        
        public static string SettingsForm_bCancel {
            get {
                return ResourceManager.GetString("SettingsForm_bCancel", resourceCulture);
            }
        }
        
        public static string SettingsForm_bOk {
            get {
                return ResourceManager.GetString("SettingsForm_bOk", resourceCulture);
            }
        }
        
        public static string SettingsForm_bProxy {
            get {
                return ResourceManager.GetString("SettingsForm_bProxy", resourceCulture);
            }
        }
        
        public static string SettingsForm_bRemove {
            get {
                return ResourceManager.GetString("SettingsForm_bRemove", resourceCulture);
            }
        }
        
        public static string SettingsForm_cbAccelerateComposing {
            get {
                return ResourceManager.GetString("SettingsForm_cbAccelerateComposing", resourceCulture);
            }
        }
        
        public static string SettingsForm_cbDriverMode {
            get {
                return ResourceManager.GetString("SettingsForm_cbDriverMode", resourceCulture);
            }
        }
        
        public static string SettingsForm_label1 {
            get {
                return ResourceManager.GetString("SettingsForm_label1", resourceCulture);
            }
        }
        
        public static string SettingsForm_label2 {
            get {
                return ResourceManager.GetString("SettingsForm_label2", resourceCulture);
            }
        }
        
        public static string SettingsForm_odFileFilter {
            get {
                return ResourceManager.GetString("SettingsForm_odFileFilter", resourceCulture);
            }
        }
        
        public static string SettingsForm_tabPage1 {
            get {
                return ResourceManager.GetString("SettingsForm_tabPage1", resourceCulture);
            }
        }
        
        public static string SettingsForm_tabPage2 {
            get {
                return ResourceManager.GetString("SettingsForm_tabPage2", resourceCulture);
            }
        }
        
        public static string SettingsForm_tabPage3 {
            get {
                return ResourceManager.GetString("SettingsForm_tabPage3", resourceCulture);
            }
        }
        
        public static string SettingsForm_tabPage4 {
            get {
                return ResourceManager.GetString("SettingsForm_tabPage4", resourceCulture);
            }
        }
        
        public static string SettingsForm_tbUpdateDongleTimestamp {
            get {
                return ResourceManager.GetString("SettingsForm_tbUpdateDongleTimestamp", resourceCulture);
            }
        }
        
        public static string SettingsForm_Text {
            get {
                return ResourceManager.GetString("SettingsForm_Text", resourceCulture);
            }
        }
        
        public static string SettingsForm_toolStrip2 {
            get {
                return ResourceManager.GetString("SettingsForm_toolStrip2", resourceCulture);
            }
        }
        
        public static string SettingsTitle {
            get {
                return ResourceManager.GetString("SettingsTitle", resourceCulture);
            }
        }
        
        public static string ShowSuggestionQuestion {
            get {
                return ResourceManager.GetString("ShowSuggestionQuestion", resourceCulture);
            }
        }
        
        public static string STL_CantLocateGCode {
            get {
                return ResourceManager.GetString("STL_CantLocateGCode", resourceCulture);
            }
        }
        
        public static string STLReaderView_bPrintDocument {
            get {
                return ResourceManager.GetString("STLReaderView_bPrintDocument", resourceCulture);
            }
        }
        
        public static string STLReaderView_bResetView {
            get {
                return ResourceManager.GetString("STLReaderView_bResetView", resourceCulture);
            }
        }
        
        public static string STLReaderView_bResetViewToolTip {
            get {
                return ResourceManager.GetString("STLReaderView_bResetViewToolTip", resourceCulture);
            }
        }
        
        public static string STLReaderView_bSaveDocument {
            get {
                return ResourceManager.GetString("STLReaderView_bSaveDocument", resourceCulture);
            }
        }
        
        public static string STLReaderView_bSaveDocumentToolTip {
            get {
                return ResourceManager.GetString("STLReaderView_bSaveDocumentToolTip", resourceCulture);
            }
        }
        
        public static string STLReaderView_bViewOutline {
            get {
                return ResourceManager.GetString("STLReaderView_bViewOutline", resourceCulture);
            }
        }
        
        public static string STLReaderView_bViewOutlineToolTip {
            get {
                return ResourceManager.GetString("STLReaderView_bViewOutlineToolTip", resourceCulture);
            }
        }
        
        public static string STLReaderView_bZoomIn {
            get {
                return ResourceManager.GetString("STLReaderView_bZoomIn", resourceCulture);
            }
        }
        
        public static string STLReaderView_bZoomInToolTip {
            get {
                return ResourceManager.GetString("STLReaderView_bZoomInToolTip", resourceCulture);
            }
        }
        
        public static string STLReaderView_bZoomOut {
            get {
                return ResourceManager.GetString("STLReaderView_bZoomOut", resourceCulture);
            }
        }
        
        public static string STLReaderView_bZoomOutToolTip {
            get {
                return ResourceManager.GetString("STLReaderView_bZoomOutToolTip", resourceCulture);
            }
        }
        
        public static string UnbindAndRemoveFromThisDevice {
            get {
                return ResourceManager.GetString("UnbindAndRemoveFromThisDevice", resourceCulture);
            }
        }
        
        public static string UnexpectedErrorOnlineReportConfirm {
            get {
                return ResourceManager.GetString("UnexpectedErrorOnlineReportConfirm", resourceCulture);
            }
        }
        
        public static string UnexpectedErrorReportConfirm {
            get {
                return ResourceManager.GetString("UnexpectedErrorReportConfirm", resourceCulture);
            }
        }
        
        public static string UnexpectedErrorRestartConfirm {
            get {
                return ResourceManager.GetString("UnexpectedErrorRestartConfirm", resourceCulture);
            }
        }
        
        public static string UnexpectedErrorRestartConfirmWithSugar {
            get {
                return ResourceManager.GetString("UnexpectedErrorRestartConfirmWithSugar", resourceCulture);
            }
        }
        
        public static string UnknownOpenActionPageLayout {
            get {
                return ResourceManager.GetString("UnknownOpenActionPageLayout", resourceCulture);
            }
        }
        
        public static string UpdateFailure {
            get {
                return ResourceManager.GetString("UpdateFailure", resourceCulture);
            }
        }
        
        public static string UpdateSuggesionGo {
            get {
                return ResourceManager.GetString("UpdateSuggesionGo", resourceCulture);
            }
        }
        
        public static string UpdateSuggesionNo {
            get {
                return ResourceManager.GetString("UpdateSuggesionNo", resourceCulture);
            }
        }
        
        public static string UpdateSuggesionText {
            get {
                return ResourceManager.GetString("UpdateSuggesionText", resourceCulture);
            }
        }
        
        public static string UriPathSeparator {
            get {
                return ResourceManager.GetString("UriPathSeparator", resourceCulture);
            }
        }
        
        public static string UriScheme {
            get {
                return ResourceManager.GetString("UriScheme", resourceCulture);
            }
        }
        
        public static string UserRequest_CloseApplication {
            get {
                return ResourceManager.GetString("UserRequest_CloseApplication", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string WebReaderView_bAdditionals {
            get {
                return ResourceManager.GetString("WebReaderView_bAdditionals", resourceCulture);
            }
        }
        
        public static string WebReaderView_bAnnotationBoard {
            get {
                return ResourceManager.GetString("WebReaderView_bAnnotationBoard", resourceCulture);
            }
        }
        
        public static string WebReaderView_bBack {
            get {
                return ResourceManager.GetString("WebReaderView_bBack", resourceCulture);
            }
        }
        
        public static string WebReaderView_bForward {
            get {
                return ResourceManager.GetString("WebReaderView_bForward", resourceCulture);
            }
        }
        
        public static string WebReaderView_bUpdate {
            get {
                return ResourceManager.GetString("WebReaderView_bUpdate", resourceCulture);
            }
        }
        
        public static string WebReaderView_label2 {
            get {
                return ResourceManager.GetString("WebReaderView_label2", resourceCulture);
            }
        }
        
        public static string WebReaderView_tsbPrint {
            get {
                return ResourceManager.GetString("WebReaderView_tsbPrint", resourceCulture);
            }
        }
        
        public static string YesText {
            get {
                return ResourceManager.GetString("YesText", resourceCulture);
            }
        }
    }
}
