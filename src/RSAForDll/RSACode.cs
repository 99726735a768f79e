/*
 * Wraps RSACryptoServiceProvider for key generation, encryption, decryption and PKCS#1 v1.5
 * signatures, with keys passed as .NET XML key strings or loaded from certificate files. RSAKey
 * creates one key pair and writes its private and public XML forms to two files through SaveKey.
 * The encrypt and decrypt methods exchange data either as UTF-16 text with Base64 ciphertext, or
 * as hex strings on both sides through strToToHexByte and byteToHexStr. SignatureFormatter and
 * SignatureDeformatter sign and check hashes the caller has already computed. The certificate
 * methods hash a UTF-8 string themselves with MD5 or SHA-1.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace RSAForDll
{
    /// <summary>
    /// 用于加密解密的类
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [Guid("D13FFE09-F3CF-4BA2-889D-F629AC30AC5B")]
    public class RSACode : iRSA
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public RSACode()
        {
        }

        /// <summary>
        /// RSA 密钥生成
        /// </summary>
        /// <param name="PrivateKeyPath">保存路径</param>
        /// <param name="PublicKeyPath">保存路径</param>
        public void RSAKey(string PrivateKeyPath, string PublicKeyPath)
        {
            // A new provider generates a fresh random key pair, 1024 bits by default, when its key
            // is first used, so each call writes a new, unrelated pair.
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            //保存私钥  
            SaveKey(PrivateKeyPath, rsa.ToXmlString(true));
            //保存公钥   
            SaveKey(PublicKeyPath, rsa.ToXmlString(false));
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file at path.
        /// </summary>
        public void SaveKey(string path, string key)
        {
            //打开
            System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create);
            //写入
            System.IO.StreamWriter writer = new System.IO.StreamWriter(file);
            writer.WriteLine(key);
            // Closing the writer flushes the buffered text to the file and also closes the
            // underlying stream.
            writer.Close();
            file.Close();
        }

        /// <summary>
        /// RSA 加密
        /// </summary>
        /// <param name="xmlPublicKey">公钥</param>
        /// <param name="m_strEncryptString">加密字符</param>
        /// <returns></returns>
        public string RSAEncrypt(string xmlPublicKey, string m_strEncryptString)
        {
            string strRe;
            try
            {
                //初始化RSACryptoServiceProvider类的新实例
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                // A private-key XML also works here, since it includes the public values. With the
                // false flag, PKCS#1 v1.5 padding allows at most the modulus length minus 11
                // bytes: 117 bytes for a 1024-bit key, i.e. 58 UTF-16 characters. Longer text
                // throws.
                provider.FromXmlString(xmlPublicKey);

                //对待加密字符串进行编码
                byte[] bytes = new UnicodeEncoding().GetBytes(m_strEncryptString);

                //将一个字节数组进行非对称实现
                byte[] re = provider.Encrypt(bytes, false);

                // The ciphertext is as long as the modulus, 128 bytes for a 1024-bit key, which is
                // 172 Base64 characters.
                strRe = Convert.ToBase64String(re);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strRe;
        }

        /// <summary>
        /// RSA解密
        /// </summary>
        /// <param name="xmlPrivateKey">私钥</param>
        /// <param name="m_strDecryptString">解密字符</param>
        /// <returns></returns>
        public string RSADecrypt(string xmlPrivateKey, string m_strDecryptString)
        {
            string strRe;
            try
            {
                //初始化RSACryptoServiceProvider类的新实例
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                // Decryption needs the private parameters, so this must be the XML written with
                // ToXmlString(true); a public-only key makes Decrypt throw.
                provider.FromXmlString(xmlPrivateKey);

                //对待解密字符串进行编码
                byte[] inputs = Convert.FromBase64String(m_strDecryptString);

                //解密一个字符串
                byte[] re = provider.Decrypt(inputs, false);

                // Decodes as UTF-16, matching the encoding in RSAEncrypt, so the two methods
                // invert each other.
                strRe = new UnicodeEncoding().GetString(re);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strRe;
        }

        /// <summary>
        /// RSA 加密
        /// </summary>
        /// <param name="xmlPublicKey">公钥</param>
        /// <param name="m_strEncryptString">加密字符</param>
        /// <returns></returns>
        public string RSAEncryptToHex(string xmlPublicKey, string m_strEncryptString)
        {
            string strRe;
            try
            {
                //初始化RSACryptoServiceProvider类的新实例
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                // The input here is hex digits, not text: "0A1B" is encrypted as the bytes 0x0A
                // and 0x1B. The ciphertext comes back as uppercase hex, 256 characters for a
                // 1024-bit key.
                provider.FromXmlString(xmlPublicKey);

                //对待加密字符串进行编码
                byte[] bytes = strToToHexByte(m_strEncryptString);

                //将一个字节数组进行非对称实现
                byte[] re = provider.Encrypt(bytes, false);

                strRe = byteToHexStr(re);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strRe;
        }

        /// <summary>
        /// RSA解密
        /// </summary>
        /// <param name="xmlPrivateKey">私钥</param>
        /// <param name="m_strDecryptString">解密字符</param>
        /// <returns></returns>
        public string RSADecryptToHex(string xmlPrivateKey, string m_strDecryptString)
        {
            string strRe;
            try
            {
                //初始化RSACryptoServiceProvider类的新实例
                RSACryptoServiceProvider provider = new RSACryptoServiceProvider();
                provider.FromXmlString(xmlPrivateKey);

                //对待解密字符串进行编码
                byte[] inputs = strToToHexByte(m_strDecryptString);

                //解密一个字符串
                byte[] re = provider.Decrypt(inputs, false);

                // The plaintext bytes are returned as uppercase hex, so a round trip through
                // RSAEncryptToHex returns the original hex string in upper case.
                strRe = byteToHexStr(re);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return strRe;
        }

        //RSA解密
        public string RSACryptDecrypt(string m_strDecryptString)
        {
            RSACryptoServiceProvider provider = new RSACryptoServiceProvider();

            // Input and output are hex strings, converted as in RSADecryptToHex.
            return byteToHexStr(provider.Decrypt(strToToHexByte(m_strDecryptString), false));
        }

        /// <summary>
        /// 签名处理
        /// </summary>
        /// <param name="p_strKeyPrivate">xml私钥</param>
        /// <param name="m_strHashbyteSignature">NET签名摘要数据</param>
        /// <returns>返回签名</returns>
        public string SignatureFormatter(string p_strKeyPrivate, string m_strHashbyteSignature)
        {
            // The formatter signs this value as an MD5 hash without hashing it again, so the
            // caller passes the MD5 of the data, Base64-encoded.
            byte[] HashbyteSignature = System.Convert.FromBase64String(m_strHashbyteSignature);
            RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
            // Signing needs the private parameters in the XML key.
            rsa.FromXmlString(p_strKeyPrivate);
            RSAPKCS1SignatureFormatter f = new RSAPKCS1SignatureFormatter(rsa);
            // The MD5 identifier is built into the PKCS#1 v1.5 signature, so the verifier must
            // also declare MD5.
            f.SetHashAlgorithm("MD5");
            byte[] signedHashValue = f.CreateSignature(HashbyteSignature);
            return System.Convert.ToBase64String(signedHashValue);
        }

        /// <summary>
        /// 签名校验
        /// </summary>
        /// <param name="p_strKeyPublic">xml公钥</param>
        /// <param name="p_strHashbyteDeformatter">签名后经Bese64编码的签名内容</param>
        /// <param name="p_strDeformatterData">经服务器反馈回来的，在验证签名之前进行Base64编码的 签名内容</param>
        /// <returns></returns>
        public bool SignatureDeformatter(string p_strKeyPublic, string p_strHashbyteDeformatter, string p_strDeformatterData)
        {
            try
            {
                // VerifySignature takes the hash first and the signature second, so
                // p_strHashbyteDeformatter is read as the Base64 MD5 hash and p_strDeformatterData
                // as the Base64 signature.
                byte[] HashbyteDeformatter = System.Convert.FromBase64String(p_strHashbyteDeformatter);
                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                rsa.FromXmlString(p_strKeyPublic);
                RSAPKCS1SignatureDeformatter DeFormatter = new RSAPKCS1SignatureDeformatter(rsa);
                DeFormatter.SetHashAlgorithm("MD5");
                byte[] deformatterData = System.Convert.FromBase64String(p_strDeformatterData);
                if (DeFormatter.VerifySignature(HashbyteDeformatter, deformatterData))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // Malformed Base64, a bad XML key or any other exception returns false, the same
                // result as a signature that does not match.
                return false;
            }
        }

        /// <summary>
        /// Signs the UTF-8 bytes of OriginalString with the private key of a password-protected
        /// certificate file; SignType 1 selects MD5 and any other value selects SHA-1.
        /// </summary>
        public static byte[] CerRSASignature(string OriginalString, string prikey_path, string CertificatePW, int SignType)
        {
            try
            {
                byte[] OriginalBytes = System.Text.Encoding.UTF8.GetBytes(OriginalString);
                //加载证书 
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(prikey_path, CertificatePW);
                //读取私钥
                RSACryptoServiceProvider RSAPrivateCert = (RSACryptoServiceProvider)cert.PrivateKey;
                // If the file holds no private key, the cast gives null and this constructor
                // throws. That, a wrong password, or a key that is not an RSACryptoServiceProvider
                // all end in the catch.
                RSAPKCS1SignatureFormatter RSAFormatter = new RSAPKCS1SignatureFormatter(RSAPrivateCert);
                byte[] pHash;
                // Each case sets the formatter's algorithm and computes the hash with the same
                // algorithm, so the signature names the hash it really contains.
                switch (SignType)//1是MD5，2是sha1  
                {
                    case 1:
                        //摘要算法
                        RSAFormatter.SetHashAlgorithm("MD5");
                        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        pHash = md5.ComputeHash(OriginalBytes);
                        break;
                    default:
                        RSAFormatter.SetHashAlgorithm("SHA1");
                        System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                        pHash = sha1.ComputeHash(OriginalBytes);
                        break;
                }
                //私钥对摘要签名
                byte[] SignatureString = RSAFormatter.CreateSignature(pHash);
                // The signature is as long as the certificate's key modulus, e.g. 256 bytes for a
                // 2048-bit key.
                return SignatureString;
            }
            catch
            {
                // An empty array stands for failure, so callers must check the length before using
                // the result.
                return new byte[0];
            }
        }

        /// <summary>
        /// Checks a signature made by CerRSASignature with the certificate's public key; SignType
        /// must match the value used when signing.
        /// </summary>
        public static bool CerRSAVerifySignature(string OriginalString, byte[] SignatureString, string pubkey_path, string CertificatePW, int SignType)
        {
            try
            {
                byte[] OriginalBytes = System.Text.Encoding.UTF8.GetBytes(OriginalString);

                //加载证书 
                System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(pubkey_path, CertificatePW);
                //读取公钥
                RSACryptoServiceProvider RSAPublicCert = (RSACryptoServiceProvider)cert.PublicKey.Key;

                // Exporting only the public blob and importing it back leaves this provider
                // holding just the public key.
                RSAPublicCert.ImportCspBlob(RSAPublicCert.ExportCspBlob(false));

                RSAPKCS1SignatureDeformatter RSADeformatter = new RSAPKCS1SignatureDeformatter(RSAPublicCert);
                byte[] pHash;
                switch (SignType)//1是MD5，2是sha1  
                {
                    case 1:
                        //摘要算法
                        RSADeformatter.SetHashAlgorithm("MD5");
                        System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        pHash = md5.ComputeHash(OriginalBytes);
                        break;
                    default:
                        RSADeformatter.SetHashAlgorithm("SHA1");
                        System.Security.Cryptography.SHA1CryptoServiceProvider sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
                        pHash = sha1.ComputeHash(OriginalBytes);
                        break;
                }
                if (RSADeformatter.VerifySignature(pHash, SignatureString))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                // A wrong password, an unreadable file or any other exception returns false, the
                // same as a mismatching signature.
                return false;
            }
        }

        #region 转化方法
        /// <summary>
        /// Turns hex text into bytes, two digits per byte, after removing spaces, e.g. "0a 1B"
        /// gives 0x0A and 0x1B.
        /// </summary>
        public static byte[] strToToHexByte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            // An odd length gets a trailing space so the length can be halved; the last digit is
            // then parsed together with that space.
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;

        }

        //byte数组 转16进制  
        public static string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {
                for (int i = 0; i < bytes.Length; i++)
                {
                    // X2 writes two uppercase digits per byte, e.g. 10 becomes "0A"; a null array
                    // gives an empty string.
                    returnStr += bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
        #endregion
    }
}
