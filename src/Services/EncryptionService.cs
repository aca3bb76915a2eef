/*
 * Encrypts and decrypts text with AES-GCM under a 32-byte key derived from a password and salt by
 * PBKDF2. Encrypt draws a random nonce and encrypts the UTF-8 payload. It stores the nonce, tag
 * and salt as JSON next to the ciphertext. The result is base64 of that JSON, a dot, then base64
 * of the ciphertext. Decrypt splits this apart, derives the key again from the stored salt and
 * checks the tag while decrypting.
 */
using Microsoft.AspNetCore.Cryptography.KeyDerivation;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace Ixdalin.ReaderConfigTool.Services;

public sealed class EncryptionService : IEncryptionService
{
    /// <summary>
    /// A 16-byte tag is the full 128-bit GCM tag.
    /// </summary>
    private const int _tagBytes = 16;
    /// <summary>
    /// 12 bytes is the standard GCM nonce size; a fresh random nonce is drawn on each Encrypt call.
    /// </summary>
    private const int _nonceBytes = 12;

    public string Decrypt(string password, string encryptedPayload)
    {
        if (password is null)
        {
            password = "";
        }
        if (string.IsNullOrEmpty(encryptedPayload))
        {
            throw new ArgumentNullException(nameof(encryptedPayload));
        }

        var (encryptionParam, cipherText) = DeserializeInput(encryptedPayload);

        var passwordHash = HashPassword(password, encryptionParam.Salt);
        // AesGcm.Decrypt throws a CryptographicException when the tag does not verify, as with a
        // wrong password, so no plaintext is returned then.
        var bytes = Decrypt(cipherText, passwordHash, encryptionParam);

        return Encoding.UTF8.GetString(bytes);
    }

    public string Encrypt(string password, string salt, string payload)
    {
        if (password is null)
        {
            throw new ArgumentNullException(nameof(password));
        }
        if (string.IsNullOrEmpty(salt))
        {
            throw new ArgumentNullException(nameof(salt));
        }
        if (string.IsNullOrEmpty(payload))
        {
            throw new ArgumentNullException(nameof(payload));
        }

        var keyHash = HashPassword(password, salt);
        var (cipherText, encryptionParam) = Encrypt(Encoding.UTF8.GetBytes(payload), keyHash, salt);

        return SerializeOutput(cipherText, encryptionParam);
    }

    internal static string SerializeOutput(byte[] encryptedMessage, EncryptionParameter encryptionParameter)
    {
        var cipherAsString = Convert.ToBase64String(encryptedMessage);
        string info = JsonSerializer.Serialize(encryptionParameter);
        // Base64 output never contains a dot, so DeserializeInput can split on it and expect
        // exactly two parts.
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(info)) + "." + cipherAsString;
    }

    internal static (byte[], EncryptionParameter) Encrypt(
        byte[] plaintext,
        byte[] key,
        string salt,
        byte[] associatedData = null)
    {
        byte[] tag = new byte[_tagBytes];
        byte[] nonce = new byte[_nonceBytes];
        // GCM adds no padding, so the ciphertext has the plaintext's length; a 100-byte payload
        // gives 100 ciphertext bytes plus the separate 16-byte tag.
        byte[] ciphertext = new byte[plaintext.Length];
        using (var rng = new RNGCryptoServiceProvider())
        {
            rng.GetBytes(nonce);
        }

        using (var aead = new AesGcm(key))
        {
            aead.Encrypt(nonce, plaintext, ciphertext, tag, associatedData);
            var encryptionParam = new EncryptionParameter(nonce, tag, salt);

            return (ciphertext, encryptionParam);
        }
    }

    internal static byte[] Decrypt(byte[] cipherText, byte[] key, EncryptionParameter encryptionParameter, byte[] associatedData = null)
    {
        (byte[] tag, byte[] nonce) = (encryptionParameter.Tag, encryptionParameter.Nonce);
        byte[] dec = new byte[cipherText.Length];
        using var aes = new AesGcm(key);
        aes.Decrypt(nonce, cipherText, tag, dec, associatedData);
        return dec;
    }

    internal static (EncryptionParameter, byte[]) DeserializeInput(string encryptedMessage)
    {
        string[] splitInput = encryptedMessage.Split('.');
        // Input is rejected unless it has exactly one dot with text on both sides, checked before
        // any base64 decoding.
        if (splitInput.Length != 2 || string.IsNullOrEmpty(splitInput[0]) || string.IsNullOrEmpty(splitInput[1]))
        {
            throw new FormatException();
        }
        var encryptionParameters = JsonSerializer.Deserialize<EncryptionParameter>(Encoding.UTF8.GetString(Convert.FromBase64String(splitInput[0])));
        byte[] cipherText = Convert.FromBase64String(splitInput[1]);
        return (encryptionParameters, cipherText);
    }

    internal static byte[] HashPassword(string password, string salt)
    {
        // 256 / 8 requests 32 bytes, so AesGcm runs as AES-256. The salt's UTF-8 bytes feed
        // PBKDF2, so Encrypt and Decrypt need the same salt text to get the same key.
        return KeyDerivation.Pbkdf2(
            password: password,
            salt: Encoding.UTF8.GetBytes(salt),
            prf: KeyDerivationPrf.HMACSHA512,
            iterationCount: 100_000,
            numBytesRequested: 256 / 8);
    }
}
