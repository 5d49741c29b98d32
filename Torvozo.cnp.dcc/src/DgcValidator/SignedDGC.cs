using System;
using System.IO;
using System.IO.Compression;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PeterO.Cbor;

namespace Torvozo.cnp.dcc.DgcValidator
{
    /// <summary>
    /// A digital COVID certificate as read from its QR code: "HC1:", Base45, zlib, a COSE_Sign1
    /// message whose CBOR payload holds issuer, expiry, issue time and the certificate (claim -260).
    /// </summary>
    public class SignedDGC
    {
        private const string QrCodePrefix = "HC1:";
        private const int CoseAlgorithmEs256 = -7;
        private const int CoseAlgorithmPs256 = -37;

        private byte[] _protectedHeader;
        private byte[] _payload;
        private byte[] _signature;
        private int _algorithm;

        /// <summary>The health certificate (names, date of birth, vaccinations, tests, recoveries).</summary>
        public JObject Dgc { get; set; }

        public string CertificateIssuer { get; set; }

        public DateTime ExpirationDate { get; set; }

        public DateTime IssuedDate { get; set; }

        /// <summary>Key identifier of the signer certificate, Base64 encoded.</summary>
        public string KeyIdentifier { get; set; }

        /// <summary>
        /// Decodes the QR code data; throws FormatException where it is no DCC.
        /// </summary>
        public static SignedDGC Decode(string qrCodeData)
        {
            if (qrCodeData == null || !qrCodeData.StartsWith(QrCodePrefix, StringComparison.Ordinal))
            {
                throw new FormatException("QR code data is no DCC (prefix '" + QrCodePrefix + "' missing)");
            }

            byte[] compressed = Base45.Decode(qrCodeData.Substring(QrCodePrefix.Length));
            byte[] cose = Inflate(compressed);

            CBORObject message = CBORObject.DecodeFromBytes(cose);
            if (message.Type != CBORType.Array || message.Count != 4)
            {
                throw new FormatException("DCC is no COSE_Sign1 message");
            }

            var dgc = new SignedDGC
            {
                _protectedHeader = message[0].GetByteString(),
                _payload = message[2].GetByteString(),
                _signature = message[3].GetByteString()
            };

            CBORObject protectedHeader = dgc._protectedHeader.Length > 0 ? CBORObject.DecodeFromBytes(dgc._protectedHeader) : CBORObject.NewMap();
            CBORObject unprotectedHeader = message[1];
            dgc._algorithm = HeaderValue(protectedHeader, unprotectedHeader, 1)?.AsInt32() ?? 0;
            CBORObject kid = HeaderValue(protectedHeader, unprotectedHeader, 4);
            dgc.KeyIdentifier = kid != null ? Convert.ToBase64String(kid.GetByteString()) : null;

            CBORObject claims = CBORObject.DecodeFromBytes(dgc._payload);
            dgc.CertificateIssuer = claims[CBORObject.FromObject(1)]?.AsString();
            dgc.ExpirationDate = FromUnixTime(claims[CBORObject.FromObject(4)]);
            dgc.IssuedDate = FromUnixTime(claims[CBORObject.FromObject(6)]);
            CBORObject hcert = claims[CBORObject.FromObject(-260)]?[CBORObject.FromObject(1)];
            if (hcert == null)
            {
                throw new FormatException("DCC payload holds no health certificate");
            }
            dgc.Dgc = JObject.Parse(hcert.ToJSONString());
            return dgc;
        }

        /// <summary>
        /// Checks the COSE signature with the public key of the signer certificate (DER):
        /// ES256 (ECDSA P-256) or PS256 (RSA-PSS), both with SHA-256.
        /// </summary>
        public bool VerifySignature(byte[] signerCertificate)
        {
            X509Certificate certificate = new X509CertificateParser().ReadCertificate(signerCertificate);
            string algorithm;
            switch (_algorithm)
            {
                case CoseAlgorithmEs256: algorithm = "SHA-256withPLAIN-ECDSA"; break;
                case CoseAlgorithmPs256: algorithm = "SHA256withRSAandMGF1"; break;
                default: return false;
            }

            byte[] toBeSigned = CBORObject.NewArray()
                .Add("Signature1")
                .Add(_protectedHeader)
                .Add(new byte[0])
                .Add(_payload)
                .EncodeToBytes();

            var signer = SignerUtilities.GetSigner(algorithm);
            signer.Init(false, certificate.GetPublicKey());
            signer.BlockUpdate(toBeSigned, 0, toBeSigned.Length);
            return signer.VerifySignature(_signature);
        }

        private static CBORObject HeaderValue(CBORObject protectedHeader, CBORObject unprotectedHeader, int label)
        {
            CBORObject key = CBORObject.FromObject(label);
            return protectedHeader[key] ?? (unprotectedHeader != null && unprotectedHeader.Type == CBORType.Map ? unprotectedHeader[key] : null);
        }

        private static DateTime FromUnixTime(CBORObject seconds)
        {
            if (seconds == null)
            {
                return DateTime.MinValue;
            }
            return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(seconds.AsInt64Value()).ToLocalTime();
        }

        /// <summary>
        /// zlib: a two-byte header, then deflate data (the checksum at the end is not read).
        /// </summary>
        private static byte[] Inflate(byte[] compressed)
        {
            if (compressed.Length < 2 || (compressed[0] & 0x0F) != 8)
            {
                // Not zlib compressed: the COSE message as it is.
                return compressed;
            }
            using (var input = new DeflateStream(new MemoryStream(compressed, 2, compressed.Length - 2), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
