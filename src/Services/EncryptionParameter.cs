/*
 * Carries the nonce, tag, salt and algorithm label, which serializes under "alg".
 */
using System.Text.Json.Serialization;

namespace Ixdalin.ReaderConfigTool.Services;

internal record EncryptionParameter(byte[] Nonce, byte[] Tag, string Salt, [property: JsonPropertyName("alg")] string Alg = "AES-256-CCM");
