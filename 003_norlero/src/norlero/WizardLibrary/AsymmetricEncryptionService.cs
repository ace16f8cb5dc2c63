using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace norlero.WizardLibrary
{
    /// <summary>
    /// Base class for simple operation service results.  Indicates whether operation was 
    /// successful and contains exception message if operation failed.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// False by default, so it stays false whenever an operation catches an exception.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Null when Success is true; otherwise holds a context prefix followed by the caught
        /// exception's message.
        /// </summary>
        public string ExceptionMessage { get; set; }
    }

    /// <summary>
    /// Object for holding an asymmetric encryption key pair.
    /// </summary>
    public class AsymmetricKeyPair : OperationResult
    {
        public string PublicKeyXml { get; set; }

        public string PublicPrivateKeyPairXml { get; set; }
    }
    
    /// <summary>
    /// Object for holding the result of an encryption operation.
    /// </summary>
    public class AsymmetricEncryption : OperationResult
    {
        public byte[] EncryptedAsBytes { get; set; }

        public string EncryptedAsBase64 { get; set; }
    }

    /// <summary>
    /// Object for holding the result of a decryption operation.
    /// </summary>
    public class AsymmetricDecryption : OperationResult
    {
        public string DecryptedMessage { get; set; }
    }

    /// <summary>
    /// Static service for performing asymmetric encryption-related operations.
    /// </summary>
    public static class AsymmetricEncryptionService
    {
        #region Constants
        /// <summary>
        /// Used only when a container has no key yet; a key already stored there keeps whatever
        /// size it was created with.
        /// </summary>
        private const int K_KEY_SIZE = 2048;
        #endregion

        #region Public methods
        /// <summary>
        /// Opening a named container loads the key stored under that name, or creates and persists
        /// a new pair there if none exists, so repeated calls with the same name return the same
        /// keys.
        /// </summary>
        public static AsymmetricKeyPair GetKeyFromContainer(bool onlyPublic, string containerName)
        {
            var cspParameters = new CspParameters();
            // The key lives in the machine-wide store rather than the current user's profile, so
            // other accounts on the machine open the same container.
            cspParameters.Flags = CspProviderFlags.UseMachineKeyStore;
            cspParameters.KeyContainerName = containerName;

            AsymmetricKeyPair keyPair = new AsymmetricKeyPair();

            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider(K_KEY_SIZE, cspParameters);
            
            try
            {
                keyPair.PublicKeyXml = rsaProvider.ToXmlString(false);

                // When onlyPublic is true, PublicPrivateKeyPairXml stays null even though the
                // private key exists in the container.
                if (!onlyPublic)
                {
                    keyPair.PublicPrivateKeyPairXml = rsaProvider.ToXmlString(true);
                }

                keyPair.Success = true;
            }
            catch (Exception ex)
            {
                keyPair.ExceptionMessage = "Exception caught while generating the key pair: " + ex.Message;
            }
            finally
            {
                rsaProvider.Dispose();
            }

            return keyPair;
        }

        /// <summary>
        /// Deletes the keys from a given container.
        /// </summary>
        public static OperationResult DeleteKeyFromContainer(string containerName)
        {
            OperationResult opResult = new OperationResult();

            var csp = new CspParameters { KeyContainerName = containerName, Flags = CspProviderFlags.UseMachineKeyStore };

            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider(csp);

            try
            {
                // Turning persistence off before Clear is what removes the container from the
                // store; Clear alone would only release the in-memory handle.
                rsaProvider.PersistKeyInCsp = false;

                // actually delete the key
                rsaProvider.Clear();

                opResult.Success = true;
            }
            catch (Exception ex)
            {
                opResult.ExceptionMessage = "Exception caught while deleting the key pair from container: " + ex.Message;
            }

            return opResult;
        }

        /// <summary>
        /// Loads keys from an XML string and returns an object containing them.
        /// </summary>
        /// <param name="keyAsXml">Key as XML string.</param>
        /// <returns>An object containing encryption key pair.</returns>
        public static AsymmetricKeyPair LoadRsaKeys(string keyAsXml)
        {
            AsymmetricKeyPair keyPair = new AsymmetricKeyPair();

            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();

            try
            {
                rsaProvider.FromXmlString(keyAsXml);

                keyPair.PublicKeyXml = rsaProvider.ToXmlString(false);

                // Public-only XML input leaves PublicPrivateKeyPairXml null, so callers can tell
                // which kind of key they were given.
                if (!rsaProvider.PublicOnly)
                {
                    keyPair.PublicPrivateKeyPairXml = rsaProvider.ToXmlString(true);
                }

                keyPair.Success = true;
            }
            catch (Exception ex)
            {
                keyPair.ExceptionMessage = "Exception caught while loading the key pair: " + ex.Message;
            }
            finally
            {
                rsaProvider.Dispose();
            }

            return keyPair;
        }

        /// <summary>
        /// Encrypts a message using the provided public key and returns an object 
        /// containing the encrypted message.
        /// </summary>
        /// <param name="message">Message to encrypt.</param>
        /// <param name="publicKeyAsXml">Public key as XML string.</param>
        /// <returns>An object containing the encrypted message.</returns>
        public static AsymmetricEncryption Encrypt(string message, string publicKeyAsXml)
        {
            AsymmetricEncryption asymmetricEncryption = new AsymmetricEncryption();
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();

            try
            {
                rsaProvider.FromXmlString(publicKeyAsXml);

                // The true flag selects OAEP padding, which Decrypt must match. With SHA-1 OAEP
                // and a 2048-bit key, at most 256 - 42 = 214 UTF-8 bytes fit; longer messages, or
                // fewer characters when they need multi-byte encoding, fail and are reported
                // through ExceptionMessage.
                byte[] encryptedAsBytes = rsaProvider.Encrypt(Encoding.UTF8.GetBytes(message), true);

                // A 2048-bit key always yields 256 cipher bytes, which encode to 344 Base64
                // characters.
                string encryptedAsBase64 = Convert.ToBase64String(encryptedAsBytes);

                asymmetricEncryption.EncryptedAsBase64 = encryptedAsBase64;
                asymmetricEncryption.EncryptedAsBytes = encryptedAsBytes;
                asymmetricEncryption.Success = true;
            }
            catch (Exception ex)
            {
                asymmetricEncryption.ExceptionMessage = "Exception caught while encrypting the message: " + ex.Message;
            }
            finally
            {
                rsaProvider.Dispose();
            }

            return asymmetricEncryption;
        }

        /// <summary>
        /// Decrypts a Base64-encoded message using the provided private key and 
        /// returns an object containing the decrypted message.
        /// </summary>
        /// <param name="encryptedAsBase64">Base64-encoded cipher to decrypt.</param>
        /// <param name="privateKeyAsXml">Private key as XML string.</param>
        /// <returns>An object containing the decrypted message.</returns>
        public static AsymmetricDecryption Decrypt(string encryptedAsBase64, string privateKeyAsXml)
        {
            AsymmetricDecryption asymmetricDecryption = new AsymmetricDecryption();
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();

            try
            {
                // Malformed Base64 throws here and is reported as a failure like any other error.
                byte[] asBytes = Convert.FromBase64String(encryptedAsBase64);

                // The XML must contain the private parameters; a public-only key cannot decrypt.
                rsaProvider.FromXmlString(privateKeyAsXml);

                // OAEP must match the padding used by Encrypt, or decryption fails.
                byte[] encryptedBytes = rsaProvider.Decrypt(asBytes, true);

                asymmetricDecryption.DecryptedMessage = Encoding.UTF8.GetString(encryptedBytes);
                asymmetricDecryption.Success = true;
            }
            catch (Exception ex)
            {
                asymmetricDecryption.ExceptionMessage = "Exception caught while decrypting the cipher: " + ex.Message;
            }
            finally
            {
                rsaProvider.Dispose();
            }

            return asymmetricDecryption;
        }
        #endregion
    }
}
