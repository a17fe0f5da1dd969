using System.ServiceModel.Security;

namespace eRacun
{
    /// <summary>
    /// Algoritmi WS-Security potpisa prema FINA servisima: RSA-SHA1 potpis, SHA1 sažetak i isključiva
    /// kanonikalizacija (exc-c14n), AES-128 i RSA-OAEP za šifriranje, kao SecurityAlgorithmSuite.Basic128.
    /// Isti algoritmi potpisuju poruku u FinaSoapKlijent kad WCF put nije moguć.
    /// </summary>
    public class B2GSecurityAlgorithmSuite : SecurityAlgorithmSuite
    {
        private static readonly SecurityAlgorithmSuite osnova = SecurityAlgorithmSuite.Basic128;

        public override string DefaultCanonicalizationAlgorithm => osnova.DefaultCanonicalizationAlgorithm;
        public override string DefaultDigestAlgorithm => osnova.DefaultDigestAlgorithm;
        public override string DefaultEncryptionAlgorithm => osnova.DefaultEncryptionAlgorithm;
        public override int DefaultEncryptionKeyDerivationLength => osnova.DefaultEncryptionKeyDerivationLength;
        public override string DefaultSymmetricKeyWrapAlgorithm => osnova.DefaultSymmetricKeyWrapAlgorithm;
        public override string DefaultAsymmetricKeyWrapAlgorithm => osnova.DefaultAsymmetricKeyWrapAlgorithm;
        public override string DefaultSymmetricSignatureAlgorithm => osnova.DefaultSymmetricSignatureAlgorithm;
        public override string DefaultAsymmetricSignatureAlgorithm => osnova.DefaultAsymmetricSignatureAlgorithm;
        public override int DefaultSignatureKeyDerivationLength => osnova.DefaultSignatureKeyDerivationLength;
        public override int DefaultSymmetricKeyLength => osnova.DefaultSymmetricKeyLength;
        public override bool IsSymmetricKeyLengthSupported(int length) => osnova.IsSymmetricKeyLengthSupported(length);
        public override bool IsAsymmetricKeyLengthSupported(int length) => osnova.IsAsymmetricKeyLengthSupported(length);
    }
}
