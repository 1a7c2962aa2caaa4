using System;

namespace Konfigurator.Data
{
    class Encryptor
    {
        internal Encrypt.hash_algorithm hash;

        #region Keys
        protected string    passPhrase              = "<passphrase>";       // can be any string
        protected string    saltValue               = "<salt>";             // can be any string
        protected string    initVector              = "IV_PLACEHOLDER16";	// must be 16 bytes
        protected int       passwordIterations      = 2;                    // can be any number					
        protected int       keySize                 = 256;                  // can be 192 or 128
        #endregion Keys

        // Constructor. Uses the SHA1 hash algorithm
        public Encryptor()
        {
            hash = new Encrypt.hash_algorithm("SHA1");			
        }
        
        public string Encrypt(string value)
        {
            return hash.Encrypt(value, passPhrase, saltValue, passwordIterations, initVector, keySize);
        }

        public string Decrypt(String value)
        {
           return hash.Decrypt(value, passPhrase, saltValue, passwordIterations, initVector, keySize);
        }
    }
}
