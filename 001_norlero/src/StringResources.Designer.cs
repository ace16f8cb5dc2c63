namespace norlero {
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para acrescentar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("norlero.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string connection_Connected {
            get {
                return ResourceManager.GetString("connection_Connected", resourceCulture);
            }
        }
        
        internal static string connection_ConnectingError {
            get {
                return ResourceManager.GetString("connection_ConnectingError", resourceCulture);
            }
        }
        
        internal static string connection_Disconnected {
            get {
                return ResourceManager.GetString("connection_Disconnected", resourceCulture);
            }
        }
        
        internal static string connection_DisconnectedByUser {
            get {
                return ResourceManager.GetString("connection_DisconnectedByUser", resourceCulture);
            }
        }
        
        internal static string connection_DisconnectedClickHere {
            get {
                return ResourceManager.GetString("connection_DisconnectedClickHere", resourceCulture);
            }
        }
        
        internal static string connection_Establishing {
            get {
                return ResourceManager.GetString("connection_Establishing", resourceCulture);
            }
        }
        
        internal static string connection_InternetFailure {
            get {
                return ResourceManager.GetString("connection_InternetFailure", resourceCulture);
            }
        }
        
        internal static string createaccount_CreateAccount {
            get {
                return ResourceManager.GetString("createaccount_CreateAccount", resourceCulture);
            }
        }
        
        internal static string createaccount_EmailAlreadyExists {
            get {
                return ResourceManager.GetString("createaccount_EmailAlreadyExists", resourceCulture);
            }
        }
        
        internal static string createaccount_EmailNotValid {
            get {
                return ResourceManager.GetString("createaccount_EmailNotValid", resourceCulture);
            }
        }
        
        internal static string createaccount_Fail {
            get {
                return ResourceManager.GetString("createaccount_Fail", resourceCulture);
            }
        }
        
        internal static string createaccount_Mandatory {
            get {
                return ResourceManager.GetString("createaccount_Mandatory", resourceCulture);
            }
        }
        
        internal static string createaccount_MissingFields {
            get {
                return ResourceManager.GetString("createaccount_MissingFields", resourceCulture);
            }
        }
        
        internal static string createaccount_PasswordsDoesNotMatch {
            get {
                return ResourceManager.GetString("createaccount_PasswordsDoesNotMatch", resourceCulture);
            }
        }
        
        internal static string createaccount_Successfull {
            get {
                return ResourceManager.GetString("createaccount_Successfull", resourceCulture);
            }
        }
        
        internal static string createaccount_Waiting {
            get {
                return ResourceManager.GetString("createaccount_Waiting", resourceCulture);
            }
        }
        
        internal static string createaccount_WrongCode {
            get {
                return ResourceManager.GetString("createaccount_WrongCode", resourceCulture);
            }
        }
        
        internal static string culture_RestartApplication {
            get {
                return ResourceManager.GetString("culture_RestartApplication", resourceCulture);
            }
        }
        
        internal static string defrag_Question {
            get {
                return ResourceManager.GetString("defrag_Question", resourceCulture);
            }
        }
        
        internal static string defrag_Terminated {
            get {
                return ResourceManager.GetString("defrag_Terminated", resourceCulture);
            }
        }
        
        internal static string geral_Account {
            get {
                return ResourceManager.GetString("geral_Account", resourceCulture);
            }
        }
        
        internal static string geral_ApplicationAlreadyRunning {
            get {
                return ResourceManager.GetString("geral_ApplicationAlreadyRunning", resourceCulture);
            }
        }
        
        internal static string geral_ApplicationTitle {
            get {
                return ResourceManager.GetString("geral_ApplicationTitle", resourceCulture);
            }
        }
        
        internal static string geral_AskWhizzTyping {
            get {
                return ResourceManager.GetString("geral_AskWhizzTyping", resourceCulture);
            }
        }
        
        internal static string geral_Available {
            get {
                return ResourceManager.GetString("geral_Available", resourceCulture);
            }
        }
        
        internal static string geral_CanNotInteract {
            get {
                return ResourceManager.GetString("geral_CanNotInteract", resourceCulture);
            }
        }
        
        internal static string geral_CustomerArea {
            get {
                return ResourceManager.GetString("geral_CustomerArea", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Error_EmptyData {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Error_EmptyData", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Error_MimeType {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Error_MimeType", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Error_RoomId {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Error_RoomId", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Error_SavingFile {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Error_SavingFile", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Error_SystemCrash {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Error_SystemCrash", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_ErrorSendingFile {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_ErrorSendingFile", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_FilesNumberNotAllowed {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_FilesNumberNotAllowed", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_ProfileNotAllowed {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_ProfileNotAllowed", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_SizeNotAllowed {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_SizeNotAllowed", resourceCulture);
            }
        }
        
        internal static string geral_Exchangefiles_Success {
            get {
                return ResourceManager.GetString("geral_Exchangefiles_Success", resourceCulture);
            }
        }
        
        internal static string geral_GoToChatDesktopVersion {
            get {
                return ResourceManager.GetString("geral_GoToChatDesktopVersion", resourceCulture);
            }
        }
        
        internal static string geral_InterfaceHide {
            get {
                return ResourceManager.GetString("geral_InterfaceHide", resourceCulture);
            }
        }
        
        internal static string geral_InterfaceShow {
            get {
                return ResourceManager.GetString("geral_InterfaceShow", resourceCulture);
            }
        }
        
        internal static string geral_Minimize {
            get {
                return ResourceManager.GetString("geral_Minimize", resourceCulture);
            }
        }
        
        internal static string geral_NetworkUnavailable {
            get {
                return ResourceManager.GetString("geral_NetworkUnavailable", resourceCulture);
            }
        }
        
        internal static string geral_NewChatMessage {
            get {
                return ResourceManager.GetString("geral_NewChatMessage", resourceCulture);
            }
        }
        
        internal static string geral_NotAdminUser {
            get {
                return ResourceManager.GetString("geral_NotAdminUser", resourceCulture);
            }
        }
        
        internal static string geral_Offline {
            get {
                return ResourceManager.GetString("geral_Offline", resourceCulture);
            }
        }
        
        internal static string geral_Online {
            get {
                return ResourceManager.GetString("geral_Online", resourceCulture);
            }
        }
        
        internal static string geral_Question {
            get {
                return ResourceManager.GetString("geral_Question", resourceCulture);
            }
        }
        
        internal static string geral_RecentMessagesLoadedFromServer {
            get {
                return ResourceManager.GetString("geral_RecentMessagesLoadedFromServer", resourceCulture);
            }
        }
        
        internal static string geral_ReconnectChat {
            get {
                return ResourceManager.GetString("geral_ReconnectChat", resourceCulture);
            }
        }
        
        internal static string geral_RemoteSupport_RequestDescription {
            get {
                return ResourceManager.GetString("geral_RemoteSupport_RequestDescription", resourceCulture);
            }
        }
        
        internal static string geral_RemoteSupport_Waiting {
            get {
                return ResourceManager.GetString("geral_RemoteSupport_Waiting", resourceCulture);
            }
        }
        
        internal static string geral_SelectUserPicture {
            get {
                return ResourceManager.GetString("geral_SelectUserPicture", resourceCulture);
            }
        }
        
        internal static string geral_SendClipboardFileConfirmMessage {
            get {
                return ResourceManager.GetString("geral_SendClipboardFileConfirmMessage", resourceCulture);
            }
        }
        
        internal static string geral_SendScreenShotConfirmMessage {
            get {
                return ResourceManager.GetString("geral_SendScreenShotConfirmMessage", resourceCulture);
            }
        }
        
        internal static string geral_ServiceNotificationAlert {
            get {
                return ResourceManager.GetString("geral_ServiceNotificationAlert", resourceCulture);
            }
        }
        
        internal static string geral_SignIn {
            get {
                return ResourceManager.GetString("geral_SignIn", resourceCulture);
            }
        }
        
        internal static string geral_SignOut {
            get {
                return ResourceManager.GetString("geral_SignOut", resourceCulture);
            }
        }
        
        internal static string geral_SignOutAlert {
            get {
                return ResourceManager.GetString("geral_SignOutAlert", resourceCulture);
            }
        }
        
        internal static string geral_SubscribeNow {
            get {
                return ResourceManager.GetString("geral_SubscribeNow", resourceCulture);
            }
        }
        
        internal static string geral_Unavailable {
            get {
                return ResourceManager.GetString("geral_Unavailable", resourceCulture);
            }
        }
        
        internal static string mainPanel_AskWhizzPayment {
            get {
                return ResourceManager.GetString("mainPanel_AskWhizzPayment", resourceCulture);
            }
        }
        
        internal static string mainPanel_Chat {
            get {
                return ResourceManager.GetString("mainPanel_Chat", resourceCulture);
            }
        }
        
        internal static string mainPanel_CheckProtection {
            get {
                return ResourceManager.GetString("mainPanel_CheckProtection", resourceCulture);
            }
        }
        
        internal static string mainPanel_Default {
            get {
                return ResourceManager.GetString("mainPanel_Default", resourceCulture);
            }
        }
        
        internal static string mainPanel_Diagnostic {
            get {
                return ResourceManager.GetString("mainPanel_Diagnostic", resourceCulture);
            }
        }
        
        internal static string mainPanel_FindFiles {
            get {
                return ResourceManager.GetString("mainPanel_FindFiles", resourceCulture);
            }
        }
        
        internal static string mainPanel_TicketsHistory {
            get {
                return ResourceManager.GetString("mainPanel_TicketsHistory", resourceCulture);
            }
        }
        
        internal static string mainPanel_Welcome {
            get {
                return ResourceManager.GetString("mainPanel_Welcome", resourceCulture);
            }
        }
        
        internal static string message_AntivirusInterfaceQuestion {
            get {
                return ResourceManager.GetString("message_AntivirusInterfaceQuestion", resourceCulture);
            }
        }
        
        internal static string message_AntivirusNotFinded {
            get {
                return ResourceManager.GetString("message_AntivirusNotFinded", resourceCulture);
            }
        }
        
        internal static string message_ApproveLaunchProgram {
            get {
                return ResourceManager.GetString("message_ApproveLaunchProgram", resourceCulture);
            }
        }
        
        internal static string message_ApproveOCSExecution {
            get {
                return ResourceManager.GetString("message_ApproveOCSExecution", resourceCulture);
            }
        }
        
        internal static string message_ApproveScriptExecution {
            get {
                return ResourceManager.GetString("message_ApproveScriptExecution", resourceCulture);
            }
        }
        
        internal static string message_ChatDisabled {
            get {
                return ResourceManager.GetString("message_ChatDisabled", resourceCulture);
            }
        }
        
        internal static string message_ConnectionsRestarted {
            get {
                return ResourceManager.GetString("message_ConnectionsRestarted", resourceCulture);
            }
        }
        
        internal static string message_CustomerPortalAccessFail {
            get {
                return ResourceManager.GetString("message_CustomerPortalAccessFail", resourceCulture);
            }
        }
        
        internal static string message_DesktopCleanUpEmptyRecycleBin {
            get {
                return ResourceManager.GetString("message_DesktopCleanUpEmptyRecycleBin", resourceCulture);
            }
        }
        
        internal static string message_DesktopCleanUpQuestion {
            get {
                return ResourceManager.GetString("message_DesktopCleanUpQuestion", resourceCulture);
            }
        }
        
        internal static string message_DesktopCleanUpTerminated {
            get {
                return ResourceManager.GetString("message_DesktopCleanUpTerminated", resourceCulture);
            }
        }
        
        internal static string message_FirewallInterfaceQuestion {
            get {
                return ResourceManager.GetString("message_FirewallInterfaceQuestion", resourceCulture);
            }
        }
        
        internal static string message_FirewallNotFinded {
            get {
                return ResourceManager.GetString("message_FirewallNotFinded", resourceCulture);
            }
        }
        
        internal static string message_LauchProgramFail {
            get {
                return ResourceManager.GetString("message_LauchProgramFail", resourceCulture);
            }
        }
        
        internal static string message_NumberFilesFound {
            get {
                return ResourceManager.GetString("message_NumberFilesFound", resourceCulture);
            }
        }
        
        internal static string message_OfflineActivated {
            get {
                return ResourceManager.GetString("message_OfflineActivated", resourceCulture);
            }
        }
        
        internal static string message_OnlineActivated {
            get {
                return ResourceManager.GetString("message_OnlineActivated", resourceCulture);
            }
        }
        
        internal static string message_RemoteSupportLaunchError {
            get {
                return ResourceManager.GetString("message_RemoteSupportLaunchError", resourceCulture);
            }
        }
        
        internal static string message_RestartConnections {
            get {
                return ResourceManager.GetString("message_RestartConnections", resourceCulture);
            }
        }
        
        internal static string message_StayConnectedChanged_False {
            get {
                return ResourceManager.GetString("message_StayConnectedChanged_False", resourceCulture);
            }
        }
        
        internal static string message_StayConnectedChanged_True {
            get {
                return ResourceManager.GetString("message_StayConnectedChanged_True", resourceCulture);
            }
        }
        
        internal static string message_Thresholds_SaveFail {
            get {
                return ResourceManager.GetString("message_Thresholds_SaveFail", resourceCulture);
            }
        }
        
        internal static string message_Thresholds_SaveSuccess {
            get {
                return ResourceManager.GetString("message_Thresholds_SaveSuccess", resourceCulture);
            }
        }
        
        internal static string message_Thresholds_WantToSave {
            get {
                return ResourceManager.GetString("message_Thresholds_WantToSave", resourceCulture);
            }
        }
        
        internal static string message_User_NotAuthenticated {
            get {
                return ResourceManager.GetString("message_User_NotAuthenticated", resourceCulture);
            }
        }
        
        internal static string message_UserInfoInvalid {
            get {
                return ResourceManager.GetString("message_UserInfoInvalid", resourceCulture);
            }
        }
        
        internal static string message_UserInfoValid {
            get {
                return ResourceManager.GetString("message_UserInfoValid", resourceCulture);
            }
        }
        
        internal static string message_UserInvalidEmail {
            get {
                return ResourceManager.GetString("message_UserInvalidEmail", resourceCulture);
            }
        }
        
        internal static string message_WDScanKeepWorking {
            get {
                return ResourceManager.GetString("message_WDScanKeepWorking", resourceCulture);
            }
        }
        
        internal static string message_WDScanQuestion {
            get {
                return ResourceManager.GetString("message_WDScanQuestion", resourceCulture);
            }
        }
        
        internal static string message_WDScanReportMessage {
            get {
                return ResourceManager.GetString("message_WDScanReportMessage", resourceCulture);
            }
        }
        
        internal static string message_WDScanReportTitle {
            get {
                return ResourceManager.GetString("message_WDScanReportTitle", resourceCulture);
            }
        }
        
        internal static string message_WizardUpdateQuestion {
            get {
                return ResourceManager.GetString("message_WizardUpdateQuestion", resourceCulture);
            }
        }
        
        internal static string ocs_Fail {
            get {
                return ResourceManager.GetString("ocs_Fail", resourceCulture);
            }
        }
        
        internal static string ocs_Question {
            get {
                return ResourceManager.GetString("ocs_Question", resourceCulture);
            }
        }
        
        internal static string ocs_Success {
            get {
                return ResourceManager.GetString("ocs_Success", resourceCulture);
            }
        }
        
        internal static string password_ConfirmDoesNotMatch {
            get {
                return ResourceManager.GetString("password_ConfirmDoesNotMatch", resourceCulture);
            }
        }
        
        internal static string password_InvalidLength {
            get {
                return ResourceManager.GetString("password_InvalidLength", resourceCulture);
            }
        }
        
        internal static string password_MustBeAuthenticated {
            get {
                return ResourceManager.GetString("password_MustBeAuthenticated", resourceCulture);
            }
        }
        
        internal static string password_NotChanged_CurrentIncorrectlyDefined {
            get {
                return ResourceManager.GetString("password_NotChanged_CurrentIncorrectlyDefined", resourceCulture);
            }
        }
        
        internal static string password_NotChanged_CurrentNotDefined {
            get {
                return ResourceManager.GetString("password_NotChanged_CurrentNotDefined", resourceCulture);
            }
        }
        
        internal static string password_NotChanged_Default {
            get {
                return ResourceManager.GetString("password_NotChanged_Default", resourceCulture);
            }
        }
        
        internal static string password_NotChanged_NewNotDefined {
            get {
                return ResourceManager.GetString("password_NotChanged_NewNotDefined", resourceCulture);
            }
        }
        
        internal static string password_SuccessfullyChanged {
            get {
                return ResourceManager.GetString("password_SuccessfullyChanged", resourceCulture);
            }
        }
        
        internal static string paypal_Disconnected {
            get {
                return ResourceManager.GetString("paypal_Disconnected", resourceCulture);
            }
        }
        
        internal static string paypal_ErrorCreatingPayment {
            get {
                return ResourceManager.GetString("paypal_ErrorCreatingPayment", resourceCulture);
            }
        }
        
        internal static string paypal_SelectProduct {
            get {
                return ResourceManager.GetString("paypal_SelectProduct", resourceCulture);
            }
        }
        
        internal static string paypal_UnregisteredUser {
            get {
                return ResourceManager.GetString("paypal_UnregisteredUser", resourceCulture);
            }
        }
        
        internal static string restore_Question {
            get {
                return ResourceManager.GetString("restore_Question", resourceCulture);
            }
        }
        
        internal static string restore_Success {
            get {
                return ResourceManager.GetString("restore_Success", resourceCulture);
            }
        }
        
        internal static string sendHelpMessage_FailFromWS {
            get {
                return ResourceManager.GetString("sendHelpMessage_FailFromWS", resourceCulture);
            }
        }
        
        internal static string sendHelpMessage_InvalidDate {
            get {
                return ResourceManager.GetString("sendHelpMessage_InvalidDate", resourceCulture);
            }
        }
        
        internal static string sendHelpMessage_InvalidTime {
            get {
                return ResourceManager.GetString("sendHelpMessage_InvalidTime", resourceCulture);
            }
        }
        
        internal static string sendHelpMessage_InvalidToken {
            get {
                return ResourceManager.GetString("sendHelpMessage_InvalidToken", resourceCulture);
            }
        }
        
        internal static string sendHelpMessage_Unknown {
            get {
                return ResourceManager.GetString("sendHelpMessage_Unknown", resourceCulture);
            }
        }
        
        internal static string sendHelpRequest_MissingDescription {
            get {
                return ResourceManager.GetString("sendHelpRequest_MissingDescription", resourceCulture);
            }
        }
        
        internal static string sendHelpRequest_MissingType {
            get {
                return ResourceManager.GetString("sendHelpRequest_MissingType", resourceCulture);
            }
        }
        
        internal static string sendHelpRequest_Success {
            get {
                return ResourceManager.GetString("sendHelpRequest_Success", resourceCulture);
            }
        }
        
        internal static string service_StatusContinuePending {
            get {
                return ResourceManager.GetString("service_StatusContinuePending", resourceCulture);
            }
        }
        
        internal static string service_StatusNotFound {
            get {
                return ResourceManager.GetString("service_StatusNotFound", resourceCulture);
            }
        }
        
        internal static string service_StatusPaused {
            get {
                return ResourceManager.GetString("service_StatusPaused", resourceCulture);
            }
        }
        
        internal static string service_StatusPausePending {
            get {
                return ResourceManager.GetString("service_StatusPausePending", resourceCulture);
            }
        }
        
        internal static string service_StatusPrefix {
            get {
                return ResourceManager.GetString("service_StatusPrefix", resourceCulture);
            }
        }
        
        internal static string service_StatusRunning {
            get {
                return ResourceManager.GetString("service_StatusRunning", resourceCulture);
            }
        }
        
        internal static string service_StatusStartPending {
            get {
                return ResourceManager.GetString("service_StatusStartPending", resourceCulture);
            }
        }
        
        internal static string service_StatusStopped {
            get {
                return ResourceManager.GetString("service_StatusStopped", resourceCulture);
            }
        }
        
        internal static string service_StatusStopPending {
            get {
                return ResourceManager.GetString("service_StatusStopPending", resourceCulture);
            }
        }
        
        internal static string service_StatusUnknown {
            get {
                return ResourceManager.GetString("service_StatusUnknown", resourceCulture);
            }
        }
        
        internal static string systemInformation_MemoryFree {
            get {
                return ResourceManager.GetString("systemInformation_MemoryFree", resourceCulture);
            }
        }
        
        internal static string systemInformation_MemoryInUse {
            get {
                return ResourceManager.GetString("systemInformation_MemoryInUse", resourceCulture);
            }
        }
        
        internal static string ticketsHistory_MustSelectSupport {
            get {
                return ResourceManager.GetString("ticketsHistory_MustSelectSupport", resourceCulture);
            }
        }
        
        internal static string ticketsHistory_NumberTickets {
            get {
                return ResourceManager.GetString("ticketsHistory_NumberTickets", resourceCulture);
            }
        }
        
        internal static string ticketsHistory_SupportTitle {
            get {
                return ResourceManager.GetString("ticketsHistory_SupportTitle", resourceCulture);
            }
        }
        
        internal static string tools_ConfirmRequestRemoteSupport {
            get {
                return ResourceManager.GetString("tools_ConfirmRequestRemoteSupport", resourceCulture);
            }
        }
        
        internal static string toolTip_HideMinimal {
            get {
                return ResourceManager.GetString("toolTip_HideMinimal", resourceCulture);
            }
        }
        
        internal static string toolTip_Image {
            get {
                return ResourceManager.GetString("toolTip_Image", resourceCulture);
            }
        }
        
        internal static string toolTip_Menu {
            get {
                return ResourceManager.GetString("toolTip_Menu", resourceCulture);
            }
        }
        
        internal static string toolTip_Message {
            get {
                return ResourceManager.GetString("toolTip_Message", resourceCulture);
            }
        }
        
        internal static string toolTip_Pin {
            get {
                return ResourceManager.GetString("toolTip_Pin", resourceCulture);
            }
        }
        
        internal static string toolTip_SendMessage {
            get {
                return ResourceManager.GetString("toolTip_SendMessage", resourceCulture);
            }
        }
        
        internal static string toolTip_SendScreenShot {
            get {
                return ResourceManager.GetString("toolTip_SendScreenShot", resourceCulture);
            }
        }
        
        internal static string toolTip_ShowFull {
            get {
                return ResourceManager.GetString("toolTip_ShowFull", resourceCulture);
            }
        }
        
        internal static string update_Completed {
            get {
                return ResourceManager.GetString("update_Completed", resourceCulture);
            }
        }
        
        internal static string update_UpdateAvailable {
            get {
                return ResourceManager.GetString("update_UpdateAvailable", resourceCulture);
            }
        }
        
        internal static string update_UpdateErrorWhileDownload {
            get {
                return ResourceManager.GetString("update_UpdateErrorWhileDownload", resourceCulture);
            }
        }
        
        internal static string update_UpdateUnavailable {
            get {
                return ResourceManager.GetString("update_UpdateUnavailable", resourceCulture);
            }
        }
        
        internal static string watermark_LineEdit {
            get {
                return ResourceManager.GetString("watermark_LineEdit", resourceCulture);
            }
        }
        
        internal static string watermark_SearchFileName {
            get {
                return ResourceManager.GetString("watermark_SearchFileName", resourceCulture);
            }
        }
        
        internal static string watermark_TypeMessageHere {
            get {
                return ResourceManager.GetString("watermark_TypeMessageHere", resourceCulture);
            }
        }
    }
}
