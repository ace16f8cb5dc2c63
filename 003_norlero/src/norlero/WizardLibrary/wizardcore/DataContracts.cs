using System.Runtime.Serialization;

namespace norlero.WizardLibrary.wizardcore
{
    // Return types of IWizard's operations; nothing in the program reads their members.
    [DataContract] public class User { }
    [DataContract] public class Product { }
    [DataContract] public class Picture { }
    [DataContract] public class Client { }
    [DataContract] public class Agent { }
    [DataContract] public class Return { }
    [DataContract] public class Culture { }
    [DataContract] public class FileDetails { }
}
