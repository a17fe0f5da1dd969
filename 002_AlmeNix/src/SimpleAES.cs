/*
 * Encrypts and decrypts settings passwords as Base64 text. Each public method pairs one of the two
 * static keys with the shared Sifriraj or Desifriraj helper, so a value can only be read back
 * through the method pair that wrote it. Hex builds both keys once, when the class is first used.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AlmeNix
{
    /// <summary>
    /// Protects the passwords kept in the settings (ePoslovanje and moj-eRačun passwords, the e-invoice client
    /// certificate's password): AES-256-CBC with the class's key and a fresh IV for each value; the stored text is
    /// Base64 of IV + ciphertext. The e-invoice certificate password has a key of its own. Decrypting text that was
    /// not made here throws (FormatException or CryptographicException).
    /// </summary>
    public class SimpleAES
    {
        /// <summary>
        /// Each 64-character hex string gives a 32-byte array, the key size AES-256 needs.
        /// </summary>
        static readonly byte[] kljuc = Hex("bdcc1655267d819c926544d7a03b62ee3685154f504e309a5f34479b2a253f5a");
        static readonly byte[] kljucEracunLozinke = Hex("06c0c07e05d3b4511b73017910df546e676ffa9b17476dc4a913ee96c0de9ba0");

        public string EncryptToString(string tekst)
        {
            return Sifriraj(tekst, kljuc);
        }

        public string DecryptString(string sifrirano)
        {
            return Desifriraj(sifrirano, kljuc);
        }

        public string EncryptToStringEracunPassword(string tekst)
        {
            return Sifriraj(tekst, kljucEracunLozinke);
        }

        public string DecryptStringEracunPass(string sifrirano)
        {
            return Desifriraj(sifrirano, kljucEracunLozinke);
        }

        static string Sifriraj(string tekst, byte[] kljucSifre)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = kljucSifre;
                // A new random IV on every call means the same password encrypts to different text
                // each time, so two stored values cannot be compared to test whether the passwords
                // are equal.
                aes.GenerateIV();
                // A null password is encrypted as an empty one. With the default PKCS7 padding,
                // empty input still gives one 16-byte block, so the output is 16 IV bytes plus 16
                // bytes, which is 44 Base64 characters.
                byte[] ulaz = Encoding.UTF8.GetBytes(tekst ?? "");
                using (ICryptoTransform enkriptor = aes.CreateEncryptor())
                {
                    byte[] sifra = enkriptor.TransformFinalBlock(ulaz, 0, ulaz.Length);
                    byte[] izlaz = new byte[aes.IV.Length + sifra.Length];
                    Buffer.BlockCopy(aes.IV, 0, izlaz, 0, aes.IV.Length);
                    Buffer.BlockCopy(sifra, 0, izlaz, aes.IV.Length, sifra.Length);
                    return Convert.ToBase64String(izlaz);
                }
            }
        }

        static string Desifriraj(string sifrirano, byte[] kljucSifre)
        {
            // Null becomes zero bytes, which fails the length check below, while text that is not
            // Base64 throws a FormatException here.
            byte[] ulaz = Convert.FromBase64String(sifrirano ?? "");
            using (Aes aes = Aes.Create())
            {
                int duljinaIV = aes.BlockSize / 8;
                // AES blocks are 16 bytes, so the input needs the IV plus at least one whole
                // block. For example, 32 or 48 bytes pass, and 16 or 40 bytes throw. A wrong key
                // usually fails the padding check in TransformFinalBlock instead.
                if (ulaz.Length <= duljinaIV || (ulaz.Length - duljinaIV) % duljinaIV != 0)
                    throw new CryptographicException("Zapis nije šifriran ovim ključem.");
                byte[] iv = new byte[duljinaIV];
                Buffer.BlockCopy(ulaz, 0, iv, 0, duljinaIV);
                aes.Key = kljucSifre;
                aes.IV = iv;
                using (ICryptoTransform dekriptor = aes.CreateDecryptor())
                {
                    byte[] tekst = dekriptor.TransformFinalBlock(ulaz, duljinaIV, ulaz.Length - duljinaIV);
                    return Encoding.UTF8.GetString(tekst);
                }
            }
        }

        static byte[] Hex(string hex)
        {
            // Each output byte comes from two hex characters, so "0a1b" gives {0x0A, 0x1B}. A
            // non-hex character throws during static initialisation.
            byte[] bajtovi = new byte[hex.Length / 2];
            for (int i = 0; i < bajtovi.Length; i++)
                bajtovi[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
            return bajtovi;
        }
    }
}
