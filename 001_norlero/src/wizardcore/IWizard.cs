namespace norlero.wizardcore {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wizardcore.IWizard")]
    public interface IWizard {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCheckLogin", ReplyAction="http://tempuri.org/IWizard/UserCheckLoginResponse")]
        norlero.WizardLibrary.wizardcore.User UserCheckLogin(string Username, string sPassword, bool bUsingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCheckLoginWithClientId", ReplyAction="http://tempuri.org/IWizard/UserCheckLoginWithClientIdResponse")]
        norlero.WizardLibrary.wizardcore.User UserCheckLoginWithClientId(string Username, string sPassword, int clientId, bool bUsingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserAuthenticate", ReplyAction="http://tempuri.org/IWizard/UserAuthenticateResponse")]
        bool UserAuthenticate(string userID, string deviceID, string connectionID, ref int agentID, ref bool pendingAnswer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetRelatedProducts", ReplyAction="http://tempuri.org/IWizard/UserGetRelatedProductsResponse")]
        norlero.WizardLibrary.wizardcore.Product[] UserGetRelatedProducts(string Username, string sPassword, bool bUsingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserSetPassword", ReplyAction="http://tempuri.org/IWizard/UserSetPasswordResponse")]
        int UserSetPassword(string userID, string sOldPassword, string sNewPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCreate", ReplyAction="http://tempuri.org/IWizard/UserCreateResponse")]
        int UserCreate(out int createdUserId, int clientID, string userUsername, string userPassword, string userName, string profileId, string culture, string base64Picture, string pictureMimeType, bool testingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserUpdate", ReplyAction="http://tempuri.org/IWizard/UserUpdateResponse")]
        bool UserUpdate(string userID, string userName, string profileId, string culture, string base64Picture, string pictureMimeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserUpdatePicture", ReplyAction="http://tempuri.org/IWizard/UserUpdatePictureResponse")]
        bool UserUpdatePicture(string userID, string base64Picture, string pictureMimeType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetPicture", ReplyAction="http://tempuri.org/IWizard/UserGetPictureResponse")]
        norlero.WizardLibrary.wizardcore.Picture UserGetPicture(string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserSetActivatedStatus", ReplyAction="http://tempuri.org/IWizard/UserSetActivatedStatusResponse")]
        bool UserSetActivatedStatus(string userID, bool activateStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientCheckLogin", ReplyAction="http://tempuri.org/IWizard/ClientCheckLoginResponse")]
        norlero.WizardLibrary.wizardcore.Client ClientCheckLogin(string sUsername, string sPassword, bool bUsingId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientAuthenticate", ReplyAction="http://tempuri.org/IWizard/ClientAuthenticateResponse")]
        bool ClientAuthenticate(string userID, string name, string userType, string connectionID, ref int id, ref int roomID, ref int agentID, ref bool pending_answer);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/AgentCheckLogin", ReplyAction="http://tempuri.org/IWizard/AgentCheckLoginResponse")]
        norlero.WizardLibrary.wizardcore.Agent AgentCheckLogin(string sUsername, string sPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/AgentAuthenticate", ReplyAction="http://tempuri.org/IWizard/AgentAuthenticateResponse")]
        bool AgentAuthenticate(string agentID, string name, string connectionID, ref int id, ref int roomID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getClientHistory", ReplyAction="http://tempuri.org/IWizard/getClientHistoryResponse")]
        string getClientHistory(int iClientId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getClientSupportDetail", ReplyAction="http://tempuri.org/IWizard/getClientSupportDetailResponse")]
        string getClientSupportDetail(int iClientId, int iTicketID, int iSupportID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientGetListOfUsers", ReplyAction="http://tempuri.org/IWizard/ClientGetListOfUsersResponse")]
        norlero.WizardLibrary.wizardcore.User[] ClientGetListOfUsers(int clientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetInfo", ReplyAction="http://tempuri.org/IWizard/UserGetInfoResponse")]
        norlero.WizardLibrary.wizardcore.User UserGetInfo(int userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientGetListOfUsersByActiveStatus", ReplyAction="http://tempuri.org/IWizard/ClientGetListOfUsersByActiveStatusResponse")]
        norlero.WizardLibrary.wizardcore.User[] ClientGetListOfUsersByActiveStatus(int clientID, bool status);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendMesssageToUsers", ReplyAction="http://tempuri.org/IWizard/SendMesssageToUsersResponse")]
        bool SendMesssageToUsers(int agentId, int clientID, int[] usersIds, string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getResponse", ReplyAction="http://tempuri.org/IWizard/getResponseResponse")]
        norlero.WizardLibrary.wizardcore.Return[] getResponse(string question, string valid, int language, int conversationID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setInputOperator", ReplyAction="http://tempuri.org/IWizard/setInputOperatorResponse")]
        bool setInputOperator(string sQuestion, int iQuestionID, int iAnswerID, string sAnswer, int relationID, int appType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setInputOperatorWizard", ReplyAction="http://tempuri.org/IWizard/setInputOperatorWizardResponse")]
        bool setInputOperatorWizard(string sQuestion, int iQuestionID, int iAnswerID, string sAnswer, int relationID, int iSourceConversationID, int iConversationID, int appType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setClientPassword", ReplyAction="http://tempuri.org/IWizard/setClientPasswordResponse")]
        int setClientPassword(int iClientId, string sOldPassword, string sNewPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getContractStatus", ReplyAction="http://tempuri.org/IWizard/getContractStatusResponse")]
        System.Collections.Generic.KeyValuePair<int, string> getContractStatus(int iClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getTicketsNumberByState", ReplyAction="http://tempuri.org/IWizard/getTicketsNumberByStateResponse")]
        string getTicketsNumberByState(int iClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getAvailableTicketsNumber", ReplyAction="http://tempuri.org/IWizard/getAvailableTicketsNumberResponse")]
        int getAvailableTicketsNumber(int iClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getCultures", ReplyAction="http://tempuri.org/IWizard/getCulturesResponse")]
        norlero.WizardLibrary.wizardcore.Culture[] getCultures();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GenerateClientRecoverToken", ReplyAction="http://tempuri.org/IWizard/GenerateClientRecoverTokenResponse")]
        bool GenerateClientRecoverToken(string sUserName, string sCultureId, bool testingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ExecuteClientRecover", ReplyAction="http://tempuri.org/IWizard/ExecuteClientRecoverResponse")]
        bool ExecuteClientRecover(string sType, string sValue, string sPassword, bool testingMode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ValidateClientRecoverToken", ReplyAction="http://tempuri.org/IWizard/ValidateClientRecoverTokenResponse")]
        bool ValidateClientRecoverToken(string sType, string sValue, string sUserName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventory", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryResponse")]
        bool SendOCSInventory(int iClientID, string username, string name, string attachFileName, string base64Data);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventoryXML", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryXMLResponse")]
        bool SendOCSInventoryXML(int iClientID, string username, string name, string deviceType, string xmlData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventoryXMLWithData", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryXMLWithDataResponse")]
        bool SendOCSInventoryXMLWithData(System.Collections.Generic.Dictionary<string, string> data, int iUserID, int iClientId, string name, string xmlString);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendInventoryDevice", ReplyAction="http://tempuri.org/IWizard/SendInventoryDeviceResponse")]
        bool SendInventoryDevice(out int iDeviceID, System.Collections.Generic.Dictionary<string, string> data, int iUserID, int iClientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendNMapReport", ReplyAction="http://tempuri.org/IWizard/SendNMapReportResponse")]
        bool SendNMapReport(int iClientID, string username, string name, string deviceFriendlyName, string fileContent, bool testing);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendFile", ReplyAction="http://tempuri.org/IWizard/SendFileResponse")]
        System.Tuple<int, string> SendFile(int roomId, string fileName, byte[] fileData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendThumbnail", ReplyAction="http://tempuri.org/IWizard/SendThumbnailResponse")]
        bool SendThumbnail(int roomId, string fileId, byte[] thumbnailData);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetFile", ReplyAction="http://tempuri.org/IWizard/GetFileResponse")]
        byte[] GetFile(int roomId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetThumbnail", ReplyAction="http://tempuri.org/IWizard/GetThumbnailResponse")]
        byte[] GetThumbnail(int roomId, string fileId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetFileDetails", ReplyAction="http://tempuri.org/IWizard/GetFileDetailsResponse")]
        norlero.WizardLibrary.wizardcore.FileDetails GetFileDetails(int roomId, string fileId);
    }
}
