// Stand-in for PCLCrypto (not served): hashing over System.Security.Cryptography.
using System.Security.Cryptography;

namespace PCLCrypto
{
    public enum HashAlgorithm
    {
        Sha1,
        Md5
    }

    public interface IHashAlgorithmProvider
    {
        byte[] HashData(byte[] data);
    }

    public interface IHashAlgorithmProviderFactory
    {
        IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm);
    }

    public static class WinRTCrypto
    {
        public static IHashAlgorithmProviderFactory HashAlgorithmProvider { get; } = new HashAlgorithmProviderFactory();

        class HashAlgorithmProviderFactory : IHashAlgorithmProviderFactory
        {
            public IHashAlgorithmProvider OpenAlgorithm(HashAlgorithm algorithm)
            {
                return new Provider(algorithm);
            }
        }

        class Provider : IHashAlgorithmProvider
        {
            readonly HashAlgorithm algorithm;

            public Provider(HashAlgorithm algorithm)
            {
                this.algorithm = algorithm;
            }

            public byte[] HashData(byte[] data)
            {
                // Values other than Sha1 hash with MD5 in this stub, which knows only these two;
                // PCLCrypto's enum also offers the SHA-2 family.
                using (System.Security.Cryptography.HashAlgorithm hash = algorithm == HashAlgorithm.Sha1 ? (System.Security.Cryptography.HashAlgorithm)SHA1.Create() : MD5.Create())
                    return hash.ComputeHash(data);
            }
        }
    }
}
