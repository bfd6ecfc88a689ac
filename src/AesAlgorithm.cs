/*
 * Encrypts and decrypts strings with AES using a 128-bit block and key, CBC mode and PKCS7
 * padding, with a key and IV fixed in the constructor. Text becomes UTF-16 bytes before encryption
 * and is rebuilt from them after decryption, and ciphertext travels as Base64, so
 * decodeResultString reverses the output of encodeResultBase64String.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using UnityEngine;

/**
 * AESアルゴリズムを用いた暗号化/復号化クラス
 */
public class AesAlgorithm
{
	/** 暗号化キー */
	private byte[] key;
	/** 初期化ベクトル */
	private byte[] iv;
	
	/** コンストラクタ */
	public AesAlgorithm() {
		// 暗号化キーと初期化ベクトルの文字列の値を元に生成
		string keyString = "KEY_PLACEHOLDER_";
		// KeySize and BlockSize are 128 bits, so both the key and IV byte arrays must be 16 bytes
		// long for CreateEncryptor and CreateDecryptor to accept them.
		key = Encoding.UTF8.GetBytes(keyString);
		
		string ivString = "IV_PLACEHOLDER__";
		iv = Encoding.UTF8.GetBytes(ivString);
	}
	
	/** 文字列を暗号化し、Base64文字列として取得する */
	public string encodeResultBase64String(string value) {
		
		RijndaelManaged rm = new RijndaelManaged ();
		rm.BlockSize  = 128;
		rm.KeySize    = 128;
		rm.Mode       = CipherMode.CBC;
		rm.Padding    = PaddingMode.PKCS7;
		// Encoding.Unicode is UTF-16LE, so "abc" becomes 6 bytes, which PKCS7 pads to one 16-byte
		// block; 16 bytes of input would pad to 32.
		byte[] encrypted = Encoding.Unicode.GetBytes (value);
		ICryptoTransform enc = rm.CreateEncryptor (key, iv);
		
		using( MemoryStream ms = new MemoryStream() ) {
			using( CryptoStream cs = new CryptoStream(ms, enc, CryptoStreamMode.Write ) ) {
				cs.Write(encrypted, 0, encrypted.Length);
				// FlushFinalBlock writes the padded last block into ms; reading ms before it would
				// lose that block.
				cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
			}
		}
	}
	
	/** Base64文字列に対して復号化し、文字列として取得する*/
	public string decodeResultString(string base64_string) {
		
		RijndaelManaged rm = new RijndaelManaged ();
		rm.BlockSize  = 128;
		rm.KeySize    = 128;
		rm.Mode       = CipherMode.CBC;
		rm.Padding    = PaddingMode.PKCS7;
		
		byte[] encrypted = Convert.FromBase64String( base64_string );
		
		ICryptoTransform dec = rm.CreateDecryptor (key, iv);
		MemoryStream ms = new MemoryStream (encrypted);
		CryptoStream cs = new CryptoStream (ms, dec, CryptoStreamMode.Read);
		
		// Plaintext is never longer than the ciphertext, so this buffer is large enough; total
		// counts only the bytes left after the padding is stripped.
		byte[] decrypted = new byte[encrypted.Length];
		int total = 0;
		int read;
		while ((read = cs.Read (decrypted, total, decrypted.Length - total)) > 0) {
			total += read;
		}

		return Encoding.Unicode.GetString (decrypted, 0, total);
	}
}
