namespace norlero.WizardLibrary.wizardcore {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Collections.Generic;
    
    
    /// <summary>
    /// Interfaz de servicio de norlero.neon.wizard.wcf.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="wizardcore.IWizard")]
    public interface IWizard {
        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el usuario esta autenticado
        /// </summary>
        /// <returns>
        /// Devuelve una instancia de User
        /// Uso en el wizard
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCheckLogin", ReplyAction="http://tempuri.org/IWizard/UserCheckLoginResponse")]
        User UserCheckLogin(string Username, string sPassword, bool bUsingId);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el usuario es valido.
        /// En este caso el cliente ya ha sido identificado.
        /// </summary>
        /// <returns>
        /// Devuelve una instancia de User
        /// Uso en el viejo Chat (escritorio)
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCheckLoginWithClientId", ReplyAction="http://tempuri.org/IWizard/UserCheckLoginWithClientIdResponse")]
        User UserCheckLoginWithClientId(string Username, string sPassword, int clientId, bool bUsingId);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Autentica el usuario e informa del estatus de pending_answers.
        /// Uso en el chat viejo (escritorio)
        /// </summary>
        /// <returns>
        /// Devuelve true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserAuthenticate", ReplyAction="http://tempuri.org/IWizard/UserAuthenticateResponse")]
        bool UserAuthenticate(string userID, string deviceID, string connectionID, ref int agentID, ref bool pendingAnswer);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve una lista de productos o servicios asociados con ese contrato
        /// </summary>
        /// <returns>
        /// Retorna una lista de productos o servicios
        /// Uso en el wizard
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetRelatedProducts", ReplyAction="http://tempuri.org/IWizard/UserGetRelatedProductsResponse")]
        Product[] UserGetRelatedProducts(string Username, string sPassword, bool bUsingId);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Cambia la contraseña del usuario
        /// </summary>
        /// <returns>
        /// Retorna un int
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserSetPassword", ReplyAction="http://tempuri.org/IWizard/UserSetPasswordResponse")]
        int UserSetPassword(string userID, string sOldPassword, string sNewPassword);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Creacion de un nuevo user
        /// </summary>
        /// <returns>
        /// Devuelve 0 en caso de exito.
        /// -1, si la authenticacion ha fallado
        /// -2, si no se han enviado los datos mandatorios
        /// -3, si el username ya está registrado
        /// Uso en el wizard
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserCreate", ReplyAction="http://tempuri.org/IWizard/UserCreateResponse")]
        int UserCreate(out int createdUserId, int clientID, string userUsername, string userPassword, string userName, string profileId, string culture, string base64Picture, string pictureMimeType, bool testingMode);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Actualizacion de la información de un usuario
        /// </summary>
        /// <returns>
        /// Devuelve un retorno si todo va bien
        /// Uso en el wizard
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserUpdate", ReplyAction="http://tempuri.org/IWizard/UserUpdateResponse")]
        bool UserUpdate(string userID, string userName, string profileId, string culture, string base64Picture, string pictureMimeType);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Actualizacion de la imagen de un usuario
        /// </summary>
        /// <returns>
        /// Devuelve un retorno si todo va bien
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserUpdatePicture", ReplyAction="http://tempuri.org/IWizard/UserUpdatePictureResponse")]
        bool UserUpdatePicture(string userID, string base64Picture, string pictureMimeType);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve la imagen de un usuario
        /// </summary>
        /// <returns>
        /// Devuelve la imagen de un usuario
        /// Uso en el wizard
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetPicture", ReplyAction="http://tempuri.org/IWizard/UserGetPictureResponse")]
        Picture UserGetPicture(string userID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Activar o desactivar el acceso del usuario a Neon
        /// </summary>
        /// <returns>
        /// Devuelve true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserSetActivatedStatus", ReplyAction="http://tempuri.org/IWizard/UserSetActivatedStatusResponse")]
        bool UserSetActivatedStatus(string userID, bool activateStatus);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el cliente esta autenticado
        /// </summary>
        /// <returns>
        /// Devuelve si la autenticacion es correcta o no
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientCheckLogin", ReplyAction="http://tempuri.org/IWizard/ClientCheckLoginResponse")]
        Client ClientCheckLogin(string sUsername, string sPassword, bool bUsingId);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el cliente es valido.
        /// </summary>
        /// <returns>
        /// Devuelve si la autenticacion es correcta o no
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientAuthenticate", ReplyAction="http://tempuri.org/IWizard/ClientAuthenticateResponse")]
        bool ClientAuthenticate(string userID, string name, string userType, string connectionID, ref int id, ref int roomID, ref int agentID, ref bool pending_answer);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el agente esta autenticado
        /// </summary>
        /// <returns>
        /// Devuelve si la autenticacion es correcta o no
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/AgentCheckLogin", ReplyAction="http://tempuri.org/IWizard/AgentCheckLoginResponse")]
        Agent AgentCheckLogin(string sUsername, string sPassword);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Comprueba si el agente es valido.
        /// </summary>
        /// <returns>
        /// Devuelve si la autenticacion es correcta o no
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/AgentAuthenticate", ReplyAction="http://tempuri.org/IWizard/AgentAuthenticateResponse")]
        bool AgentAuthenticate(string agentID, string name, string connectionID, ref int id, ref int roomID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf utilizado para obtener el historial del cliente
        /// </summary>
        /// <returns>
        /// Devuelve un JSON con el historial de conversaciones
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getClientHistory", ReplyAction="http://tempuri.org/IWizard/getClientHistoryResponse")]
        string getClientHistory(int iClientId);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf utilizado para obtener el detalle de un soporte del cliente
        /// </summary>
        /// <returns>
        /// Devuelve un JSON con el detalle del soporte
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getClientSupportDetail", ReplyAction="http://tempuri.org/IWizard/getClientSupportDetailResponse")]
        string getClientSupportDetail(int iClientId, int iTicketID, int iSupportID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve la lista de usuarios asociados a un Cliente
        /// </summary>
        /// <returns>
        /// Retorna una lista de usuarios
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientGetListOfUsers", ReplyAction="http://tempuri.org/IWizard/ClientGetListOfUsersResponse")]
        User[] ClientGetListOfUsers(int clientID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve la informacion de un user
        /// </summary>
        /// <returns>
        /// Retorna la informacion de un user
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/UserGetInfo", ReplyAction="http://tempuri.org/IWizard/UserGetInfoResponse")]
        User UserGetInfo(int userID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve la lista de usuarios asociados a un Cliente, filtrando por el estatus del usuario
        /// </summary>
        /// <returns>
        /// Retorna una lista de usuarios
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ClientGetListOfUsersByActiveStatus", ReplyAction="http://tempuri.org/IWizard/ClientGetListOfUsersByActiveStatusResponse")]
        User[] ClientGetListOfUsersByActiveStatus(int clientID, bool status);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Devuelve la respuesta que corresponde a la pregunta
        /// </summary>
        /// <returns>
        /// Retorna una lista de respuestas
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getResponse", ReplyAction="http://tempuri.org/IWizard/getResponseResponse")]
        Return[] getResponse(string question, string valid, int language, int conversationID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Usado para envíar datos de la session al Inputoperator
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setInputOperator", ReplyAction="http://tempuri.org/IWizard/setInputOperatorResponse")]
        bool setInputOperator(string sQuestion, int iQuestionID, int iAnswerID, string sAnswer, int relationID, int appType);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Usado para envíar datos de la session del Wizard al Inputoperator
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setInputOperatorWizard", ReplyAction="http://tempuri.org/IWizard/setInputOperatorWizardResponse")]
        bool setInputOperatorWizard(string sQuestion, int iQuestionID, int iAnswerID, string sAnswer, int relationID, int iSourceConversationID, int iConversationID, int appType);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Cambia la contraseña
        /// </summary>
        /// <returns>
        /// Retorna un int
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/setClientPassword", ReplyAction="http://tempuri.org/IWizard/setClientPasswordResponse")]
        int setClientPassword(int iClientId, string sOldPassword, string sNewPassword);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Saca el estado del contrato
        /// </summary>
        /// <returns>
        /// Retorna una Key Value con el estado del contrato y un mensaje informativo
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getContractStatus", ReplyAction="http://tempuri.org/IWizard/getContractStatusResponse")]
        KeyValuePair<int, string> getContractStatus(int iClientID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Saca los tickets del año actual separados por estado
        /// </summary>
        /// <returns>
        /// Retorna un Json con el numero de tickets por estado
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getTicketsNumberByState", ReplyAction="http://tempuri.org/IWizard/getTicketsNumberByStateResponse")]
        string getTicketsNumberByState(int iClientID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Saca el numero de tickets disponibles
        /// </summary>
        /// <returns>
        /// Retorna un int
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getAvailableTicketsNumber", ReplyAction="http://tempuri.org/IWizard/getAvailableTicketsNumberResponse")]
        int getAvailableTicketsNumber(int iClientID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Saca la lista de culturas disponibles
        /// </summary>
        /// <returns>
        /// Retorna un array de Cultures
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/getCultures", ReplyAction="http://tempuri.org/IWizard/getCulturesResponse")]
        Culture[] getCultures();

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Genera un token de recover para el proceso de cambiar la contraseña
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GenerateClientRecoverToken", ReplyAction="http://tempuri.org/IWizard/GenerateClientRecoverTokenResponse")]
        bool GenerateClientRecoverToken(string sUserName, string sCultureId, bool testingMode);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Ejecuta el recover para el token generado
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ExecuteClientRecover", ReplyAction="http://tempuri.org/IWizard/ExecuteClientRecoverResponse")]
        bool ExecuteClientRecover(string sType, string sValue, string sPassword, bool testingMode);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Validar que el token de recuperacion es correcto.
        /// Y que no se ha sobrepasado el tiempo de recuperacion de la contraseña.
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/ValidateClientRecoverToken", ReplyAction="http://tempuri.org/IWizard/ValidateClientRecoverTokenResponse")]
        bool ValidateClientRecoverToken(string sType, string sValue, string sUserName);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Establece el inventario de OCS
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventory", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryResponse")]
        bool SendOCSInventory(int iClientID, string username, string name, string attachFileName, string base64Data);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Establece el inventario de OCS con todos los valores como si fuera el wizard incorporado
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventoryXML", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryXMLResponse")]
        bool SendOCSInventoryXML(int iClientID, string username, string name, string deviceType, string xmlData);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Establece el inventario de OCS enviando un diccionario con los datos del equipo
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendOCSInventoryXMLWithData", ReplyAction="http://tempuri.org/IWizard/SendOCSInventoryXMLWithDataResponse")]
        bool SendOCSInventoryXMLWithData(Dictionary<string, string> data, int iUserID, int iClientId, string name, string xmlString);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Envia el inventario de un dispositivo mediante un diccionario con sus datos
        /// </summary>
        /// <returns>
        /// Retorna true o false
        /// </returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendInventoryDevice", ReplyAction="http://tempuri.org/IWizard/SendInventoryDeviceResponse")]
        bool SendInventoryDevice(out int iDeviceID, Dictionary<string, string> data, int iUserID, int iClientID);

        /// <summary>
        /// Metodo del servicio de norlero.neon.wizard.wcf - Envio reporte de NMAP
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendNMapReport", ReplyAction="http://tempuri.org/IWizard/SendNMapReportResponse")]
        bool SendNMapReport(int iClientID, string username, string name, string deviceFriendlyName, string fileContent, bool testing);

        /// <summary>
        /// Subir un paquete al F2F para compartición con los peers
        /// </summary>
        /// <param name="fileName">Nombre del fichero</param>
        /// <param name="fileData">Contenido en bytes</param>
        /// <returns>Devuelve ID y Nombre del Fichero devuelto por F2F</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendFile", ReplyAction="http://tempuri.org/IWizard/SendFileResponse")]
        Tuple<int, string> SendFile(int roomId, string fileName, byte[] fileData);

        /// <summary>
        /// Subir Thumbnail por el F2F para compartición con los peers
        /// </summary>
        /// <param name="fileId">ID del fichero a publicar</param>
        /// <param name="thumbnailData">Contenido en bytes del thumbnail</param>
        /// <returns>Devuelve true o false</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/SendThumbnail", ReplyAction="http://tempuri.org/IWizard/SendThumbnailResponse")]
        bool SendThumbnail(int roomId, string fileId, byte[] thumbnailData);

        /// <summary>
        /// Obtiene un fichero del F2F
        /// </summary>
        /// <param name="fileId">ID del fichero a descargar</param>
        /// <returns>Devuelve el array de bytes con el contenido del fichero</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetFile", ReplyAction="http://tempuri.org/IWizard/GetFileResponse")]
        byte[] GetFile(int roomId, string fileId);

        /// <summary>
        /// Obtiene thumbnail del F2F
        /// </summary>
        /// <param name="fileId">ID del thumbnail a descargar</param>
        /// <returns>Devuelve el array de bytes con el contenido del thumbnail</returns>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetThumbnail", ReplyAction="http://tempuri.org/IWizard/GetThumbnailResponse")]
        byte[] GetThumbnail(int roomId, string fileId);

        /// <summary>
        /// Obtiene los detalles de los peers que han descargdo un fichero
        /// </summary>
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWizard/GetFileDetails", ReplyAction="http://tempuri.org/IWizard/GetFileDetailsResponse")]
        FileDetails GetFileDetails(int roomId, string fileId);
    }
}
