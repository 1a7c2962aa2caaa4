using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Encrypt
{
    /// <summary>
    /// Szyfrowanie symetryczne tekstu: klucz wyprowadzony z hasła i soli (podany algorytm skrótu, liczba iteracji),
    /// Rijndael w trybie CBC z wektorem inicjującym, wynik jako tekst Base64
    /// </summary>
    class hash_algorithm
    {
        private readonly string hashAlgorithm;

        public hash_algorithm(string hashAlgorithm)
        {
            this.hashAlgorithm = hashAlgorithm;
        }

        public string Encrypt(string value, string passPhrase, string saltValue, int passwordIterations, string initVector, int keySize)
        {
            byte[] dane = Encoding.UTF8.GetBytes(value);
            using (ICryptoTransform szyfr = Rijndael(passPhrase, saltValue, passwordIterations, initVector, keySize, true))
                return Convert.ToBase64String(Przetworz(szyfr, dane));
        }

        public string Decrypt(string value, string passPhrase, string saltValue, int passwordIterations, string initVector, int keySize)
        {
            byte[] dane = Convert.FromBase64String(value);
            using (ICryptoTransform szyfr = Rijndael(passPhrase, saltValue, passwordIterations, initVector, keySize, false))
                return Encoding.UTF8.GetString(Przetworz(szyfr, dane));
        }

        private ICryptoTransform Rijndael(string passPhrase, string saltValue, int passwordIterations, string initVector, int keySize, bool szyfrowanie)
        {
            byte[] klucz;
            using (PasswordDeriveBytes haslo = new PasswordDeriveBytes(passPhrase, Encoding.ASCII.GetBytes(saltValue), hashAlgorithm, passwordIterations))
                klucz = haslo.GetBytes(keySize / 8);
            byte[] iv = Encoding.ASCII.GetBytes(initVector);
            using (RijndaelManaged rijndael = new RijndaelManaged { Mode = CipherMode.CBC })
                return szyfrowanie ? rijndael.CreateEncryptor(klucz, iv) : rijndael.CreateDecryptor(klucz, iv);
        }

        private static byte[] Przetworz(ICryptoTransform szyfr, byte[] dane)
        {
            using (MemoryStream wynik = new MemoryStream())
            {
                using (CryptoStream strumien = new CryptoStream(wynik, szyfr, CryptoStreamMode.Write))
                    strumien.Write(dane, 0, dane.Length);
                return wynik.ToArray();
            }
        }
    }
}
