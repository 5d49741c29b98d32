/*
 * Runs a full check of an EU digital COVID certificate against a local TDI server. The test makes
 * its own P-256 signing key and publishes the key's self-signed certificate in the trust list
 * under Kid. It then builds two QR payloads, one signed by that key and one by an unknown key.
 * CovidCertificateService loads its configuration from the server; it must accept the first
 * payload with the rule's end date and reject the second for its signature. QrCode builds the HC1
 * layers: CBOR claims inside a COSE_Sign1, compressed with zlib and encoded in Base45.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;
using PeterO.Cbor;
using Torvozo.cnp.dcc;
using torvozo.com.tdi.gpc.v1.data;
using Xunit;

namespace TorvoZo.Tests.CnpDcc
{
    public class CertificateCheckTests
    {
        private static readonly byte[] Kid = { 1, 2, 3, 4, 5, 6, 7, 8 };

        [Fact]
        public async Task CheckCovidCertificateVerifiesSignatureAndRules()
        {
            AsymmetricCipherKeyPair signerKey = NewKey();
            X509Certificate signerCertificate = SelfSigned(signerKey);
            // Each trust list entry pairs the key id from the COSE header with the DER-encoded
            // certificate, both in Base64.
            string trustlist = "{\"certificates\":[{\"kid\":\"" + Convert.ToBase64String(Kid) + "\",\"certificate\":\"" + Convert.ToBase64String(signerCertificate.GetEncoded()) + "\"}]}";
            // The server answer indexes this array by DataType: 0 value sets, 1 trust list, 2
            // business rules.
            string[] data = { "{\"vaccines-covid-19-names\":[\"EU/1/20/1528\"]}", trustlist, RulesEvaluatorTests.BusinessRules };

            string url = "http://127.0.0.1:" + CovidCertificateServiceTests.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/json/");
            listener.Start();
            // Serves six requests and then stops; the final assertion checks that all six were
            // made.
            Task<List<JObject>> served = CovidCertificateServiceTests.ServeTdi(listener, (name, request) =>
            {
                switch (name)
                {
                    case "GetAgeLimit": return "{\"Age\":12,\"BirtdateLimit\":\"2009-06-01T00:00:00\"}";
                    case "GetMaxRegistrationDays": return "{\"MaxDays\":60}";
                    case "GetAllDccConfigurationDataTimestamps": return "{\"Data\":[{\"DataType\":0,\"Timestamp\":\"2022-01-01T00:00:00\"},{\"DataType\":1,\"Timestamp\":\"2022-01-01T00:00:00\"},{\"DataType\":2,\"Timestamp\":\"2022-01-01T00:00:00\"}]}";
                    // Any other request name is answered as a data request, with the Base64 text
                    // of data[DataType] and the same timestamp as the timestamps list.
                    default:
                        int dataType = (int)request["DataType"];
                        return "{\"OperationStatus\":0,\"Data\":{\"CountryCode\":\"AT\",\"DataElement\":{\"DataType\":" + dataType + ",\"Timestamp\":\"2022-01-01T00:00:00\",\"Data\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes(data[dataType])) + "\"}}}";
                }
            }, 6);

            using (var tdiService = new TdiService(TdiService.CreateTdiClient(url), TdiService.CreateAuthenticationHeader("key-1")))
            {
                var service = new CovidCertificateService(tdiService, RegisteringDeviceType.OPOS, "Desk-1", "3.11");
                // The rule's limit is 2021-06-01 plus 270 days, which is 2022-02-26, the expected
                // ValidUntil for a check on 2022-02-01.
                DateTime checkDate = new DateTime(2022, 2, 1, 0, 0, 0, DateTimeKind.Utc);

                CovidCertificateCheckResult valid = await service.CheckCovidCertificate(QrCode(signerKey), checkDate);
                // Same certificate content, but signed by a key that is not in the trust list.
                CovidCertificateCheckResult forged = await service.CheckCovidCertificate(QrCode(NewKey()), checkDate);

                Assert.Equal(CovidCertificateStatus.Valid, valid.CertificateStatus);
                Assert.Equal(new DateTime(2022, 2, 26), valid.ValidUntil.Date);
                Assert.Equal(CovidCertificateStatus.InvalidSignature, forged.CertificateStatus);
                Assert.Equal(12, service.AgeLimit.Age);
            }
            // Awaiting served confirms that exactly six requests were made. With fewer, GetContext
            // would block until the 30-second close, and the close would fault the task.
            Assert.Equal(6, (await served).Count);
        }

        private static AsymmetricCipherKeyPair NewKey()
        {
            // P-256 is the curve that ES256 requires.
            var generator = new ECKeyPairGenerator();
            generator.Init(new ECKeyGenerationParameters(Org.BouncyCastle.Asn1.Sec.SecObjectIdentifiers.SecP256r1, new SecureRandom()));
            return generator.GenerateKeyPair();
        }

        private static X509Certificate SelfSigned(AsymmetricCipherKeyPair key)
        {
            var generator = new X509V3CertificateGenerator();
            var name = new X509Name("CN=DSC test, C=AT");
            generator.SetSerialNumber(BigInteger.One);
            generator.SetIssuerDN(name);
            generator.SetSubjectDN(name);
            generator.SetNotBefore(new DateTime(2021, 1, 1));
            generator.SetNotAfter(new DateTime(2031, 1, 1));
            generator.SetPublicKey(key.Public);
            // Self-signed: issuer and subject carry the same name, and the key signs its own
            // certificate.
            return generator.Generate(new Asn1SignatureFactory("SHA256WITHECDSA", key.Private));
        }

        /// <summary>
        /// "HC1:" + Base45(zlib(COSE_Sign1)) of a vaccination certificate, signed ES256.
        /// </summary>
        private static string QrCode(AsymmetricCipherKeyPair key)
        {
            // One vaccination entry, dose 2 of 2, dated 2021-06-01; its medical product appears in
            // the value set served as DataType 0.
            CBORObject hcert = CBORObject.FromJSONString("{\"ver\":\"1.3.0\",\"nam\":{\"fn\":\"Muster\",\"gn\":\"Max\"},\"dob\":\"1980-01-01\",\"v\":[{\"tg\":\"840539006\",\"mp\":\"EU/1/20/1528\",\"dn\":2,\"sd\":2,\"dt\":\"2021-06-01\"}]}");
            // CWT claims: 1 is the issuer, 4 the expiry and 6 the issue time, both in Unix
            // seconds; -260 holds the health certificate map, with hcert under key 1.
            CBORObject claims = CBORObject.NewMap()
                .Add(1, "AT")
                .Add(4, 1654128000L)   // 2022-06-02
                .Add(6, 1622592000L)   // 2021-06-02
                .Add(-260, CBORObject.NewMap().Add(1, hcert));
            // Protected header: algorithm -7 (ES256) and the key id Kid, which matches the trust
            // list entry.
            byte[] protectedHeader = CBORObject.NewMap().Add(1, -7).Add(4, Kid).EncodeToBytes();
            byte[] payload = claims.EncodeToBytes();
            // The COSE_Sign1 Sig_structure (context string, protected header, empty external data,
            // payload) is the byte string that gets signed.
            byte[] toBeSigned = CBORObject.NewArray().Add("Signature1").Add(protectedHeader).Add(new byte[0]).Add(payload).EncodeToBytes();
            // PLAIN-ECDSA gives the raw r||s signature that COSE expects, not a DER-encoded one.
            ISigner signer = SignerUtilities.GetSigner("SHA-256withPLAIN-ECDSA");
            signer.Init(true, key.Private);
            signer.BlockUpdate(toBeSigned, 0, toBeSigned.Length);
            // Tag 18 marks a COSE_Sign1 array; its unprotected header is an empty map.
            byte[] cose = CBORObject.FromObjectAndTag(
                CBORObject.NewArray().Add(protectedHeader).Add(CBORObject.NewMap()).Add(payload).Add(signer.GenerateSignature()), 18).EncodeToBytes();

            var zlib = new MemoryStream();
            // DeflateStream writes only raw deflate data, so the two zlib header bytes are written
            // first by hand.
            zlib.WriteByte(0x78);
            zlib.WriteByte(0x9C);
            // leaveOpen true keeps zlib usable after the deflate stream is disposed, and disposing
            // flushes the compressed bytes before ToArray.
            using (var deflate = new DeflateStream(zlib, CompressionMode.Compress, true))
            {
                deflate.Write(cose, 0, cose.Length);
            }
            return "HC1:" + Base45(zlib.ToArray());
        }

        /// <summary>
        /// Base45: each byte pair becomes three characters, least significant first, and a trailing
        /// single byte becomes two.
        /// </summary>
        private static string Base45(byte[] bytes)
        {
            const string alphabet = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ $%*+-./:";
            var text = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 2)
            {
                // Example: bytes 65 and 66 give 16706 = 11 + 11·45 + 8·2025, which is written
                // "BB8".
                int value = i + 1 < bytes.Length ? bytes[i] * 256 + bytes[i + 1] : bytes[i];
                text.Append(alphabet[value % 45]).Append(alphabet[value / 45 % 45]);
                if (i + 1 < bytes.Length)
                {
                    text.Append(alphabet[value / 2025]);
                }
            }
            return text.ToString();
        }
    }
}
