/*
 * Declares password-based encryption of text and its reverse; encrypting also takes a salt.
 */
namespace Ixdalin.ReaderConfigTool.Services;

public interface IEncryptionService
{
    string Decrypt(string password, string encryptedPayload);

    string Encrypt(string password, string salt, string payload);
}
