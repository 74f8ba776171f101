using System.Security.Cryptography;

namespace TaltaVo
{
    /// <summary>
    /// AES-256 in counter mode (NIST SP 800-38A). The cipher text is a random 16-byte initial
    /// counter block followed by the data; the counter is incremented big-endian per block.
    /// </summary>
    internal sealed class AesCtr256 : IDisposable
    {
        private const int blockSize = 16;
        private readonly Aes aes;
        private readonly ICryptoTransform encryptor;

        public AesCtr256(byte[] key)
        {
            aes = Aes.Create();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.None;
            aes.Key = key;
            encryptor = aes.CreateEncryptor();
        }

        public void encrypt(out byte[] cipher, byte[] plain)
        {
            byte[] counter = new byte[blockSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(counter);
            }
            cipher = new byte[blockSize + plain.Length];
            Array.Copy(counter, cipher, blockSize);
            transform(counter, plain, 0, cipher, blockSize);
        }

        /// <summary>
        /// Throws when the cipher text is shorter than its counter block.
        /// </summary>
        public void decrypt(out byte[] plain, byte[] cipher)
        {
            if (cipher.Length < blockSize) throw new ArgumentException("Cipher text is shorter than the counter block!", nameof(cipher));
            byte[] counter = new byte[blockSize];
            Array.Copy(cipher, counter, blockSize);
            plain = new byte[cipher.Length - blockSize];
            transform(counter, cipher, blockSize, plain, 0);
        }

        private void transform(byte[] counter, byte[] input, int inputOffset, byte[] output, int outputOffset)
        {
            byte[] keyStream = new byte[blockSize];
            int length = input.Length - inputOffset;
            for (int position = 0; position < length; position += blockSize)
            {
                encryptor.TransformBlock(counter, 0, blockSize, keyStream, 0);
                for (int i = 0; i < blockSize && position + i < length; i++)
                {
                    output[outputOffset + position + i] = (byte)(input[inputOffset + position + i] ^ keyStream[i]);
                }
                for (int i = blockSize - 1; i >= 0 && ++counter[i] == 0; i--) { }
            }
        }

        public void Dispose()
        {
            encryptor.Dispose();
            aes.Dispose();
        }
    }
}
