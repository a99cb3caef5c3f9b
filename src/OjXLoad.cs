/*
 * Encrypts streams with AES, with an optional Deflate stage, and keeps a static registry of loaded
 * asset bundles. The encryptor writes a plain header of a salt-length byte, the salt and the IV,
 * then the ciphertext. Decrypt reads that layout back, derives the key from the password and the
 * salt, and must be given the same key size, mode, padding and compression flag. load_t describes
 * a request and carries its callback and extra values. XLoadList keys listData_t entries by
 * lower-cased file name, marks them complete once their WWW holds a bundle, hands out
 * reference-counted realData_t results, and unloads a bundle when its count reaches zero.
 */
using System;
using System.IO;

using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

using System.Text;

using UnityEngine;

using Ionic.Zlib;


/// <summary>
/// The encrypt methods and Decrypt share one header format, so data written by Encrypt or
/// EncryptEnerator is read back by Decrypt when it is given the same settings.
/// </summary>
public class XAesEncryptor
{
    public enum KeySizes
    {
        Key128 = 128,
        Key192 = 192,
        Key256 = 256
    }

    /// <summary>
    /// A 128-bit block gives a 16-byte IV, which is why Decrypt can read the IV into a 16-byte
    /// buffer.
    /// </summary>
    public const int BlockSize = 128; // AES Block Size : AES allows only three block sizes: 128, 192, and 256 bits (16, 24, and 32 bytes).
    public const int PasswordRandomizeSaltSize = 16;

    public static void Encrypt(Stream inputStream, string password, Stream outputStream, bool isCompress = false,
            KeySizes keySize = KeySizes.Key128, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
    {
        // The enum values are bit counts, so Key128 gives a 16-byte key and Key256 a 32-byte key.
        int keySizeBytes = (int)keySize / 8;

        using (AesManaged aes = new AesManaged())
        {
            aes.BlockSize = BlockSize;
            aes.KeySize = (int)keySize;
            aes.Mode = mode;
            aes.Padding = padding;

            // * Randomize password salt size
            // - prevents that you get the same ciphertexts for the same plaintexts each time you execute encrypting
            // - Derive bytes for the key using the password and random salt on each encrypt operation
            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(password, PasswordRandomizeSaltSize);
            // The random salt is copied out so it can be written to the header; Decrypt rebuilds
            // the same key from the password and this salt.
            byte[] salt = new byte[rfc.Salt.Length];
            Array.Copy(rfc.Salt, salt, salt.Length);
            aes.Key = rfc.GetBytes(keySizeBytes);

            // Generate random IV is created for every encryption
            aes.GenerateIV();

            // Output layout: one length byte (16), 16 salt bytes, 16 IV bytes, then the
            // ciphertext; the header goes straight to outputStream before any data enters the
            // CryptoStream, so it stays readable and comes first.
            using (CryptoStream cryptoOutputStream = new CryptoStream(outputStream, aes.CreateEncryptor(aes.Key, aes.IV), CryptoStreamMode.Write))
            {
                // Write salt
                // - Create salt with size of salt length
                // - Salt length will not encrypt by change
                outputStream.WriteByte((byte)salt.Length);
                outputStream.Write(salt, 0, salt.Length);

                // Write IV
                // - Create iv with size of iv length
                // - IV length will not encrypt by change
                outputStream.Write(aes.IV, 0, aes.IV.Length);

                if (isCompress)
                {
                    // Data is compressed before it is encrypted; disposing the DeflateStream
                    // flushes its remaining compressed bytes into the CryptoStream.
                    using (DeflateStream deflateOutputStream = new DeflateStream(cryptoOutputStream, CompressionMode.Compress))
                    {
                        int readedByteCnt = 0;
                        byte[] buffer = new byte[4096];
                        // Copies in 4096-byte chunks until Read returns 0; an empty input still
                        // produces the header plus one padding-only block under PKCS7.
                        while ((readedByteCnt = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            deflateOutputStream.Write(buffer, 0, readedByteCnt);
                        }
                    }
                }
                else
                {
                    int readedByteCnt = 0;
                    byte[] buffer = new byte[4096];
                    while ((readedByteCnt = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        cryptoOutputStream.Write(buffer, 0, readedByteCnt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Produces the same output as Encrypt, but as a coroutine: it yields once after the header,
    /// then after every 10 chunks (about 40 KB). The caller must keep both streams open until the
    /// iteration finishes.
    /// </summary>
    public static IEnumerator EncryptEnerator(Stream inputStream, string password, Stream outputStream, bool isCompress = false,
           KeySizes keySize = KeySizes.Key128, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
    {
        int keySizeBytes = (int)keySize / 8;

        using (AesManaged aes = new AesManaged())
        {
            aes.BlockSize = BlockSize;
            aes.KeySize = (int)keySize;
            aes.Mode = mode;
            aes.Padding = padding;

            // * Randomize password salt size
            // - prevents that you get the same ciphertexts for the same plaintexts each time you execute encrypting
            // - Derive bytes for the key using the password and random salt on each encrypt operation
            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(password, PasswordRandomizeSaltSize);
            byte[] salt = new byte[rfc.Salt.Length];
            Array.Copy(rfc.Salt, salt, salt.Length);
            aes.Key = rfc.GetBytes(keySizeBytes);

            // Generate random IV is created for every encryption
            aes.GenerateIV();

            using ( CryptoStream cryptoOutputStream = new CryptoStream(outputStream, aes.CreateEncryptor(aes.Key, aes.IV), CryptoStreamMode.Write))
            {
                // Write salt
                // - Create salt with size of salt length
                // - Salt length will not encrypt by change
                outputStream.WriteByte((byte)salt.Length);
                outputStream.Write(salt, 0, salt.Length);

                // Write IV
                // - Create iv with size of iv length
                // - IV length will not encrypt by change
                outputStream.Write(aes.IV, 0, aes.IV.Length);


                // copyCnt counts chunks across the whole loop; a 100 KB input is 25 chunks, so it
                // yields after chunks 10 and 20.
                int copyCnt = 0;
                // 한 프레임 이상 쉬었다가
                yield return null;

                if (isCompress)
                {
                    using ( DeflateStream deflateOutputStream = new DeflateStream(cryptoOutputStream, CompressionMode.Compress))
                    {
                        int readedByteCnt = 0;
                        byte[] buffer = new byte[4096];
                        while ((readedByteCnt = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            deflateOutputStream.Write(buffer, 0, readedByteCnt);
                            copyCnt++;
                            if (copyCnt % 10 == 0)
                            {
                                // 한 프레임 쉬었다가
                                yield return null;
                            }
                        }
                        buffer = null;
                        deflateOutputStream.Dispose();
                    }
                }
                else
                {
                    int readedByteCnt = 0;
                    byte[] buffer = new byte[4096];
                    while ((readedByteCnt = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        cryptoOutputStream.Write(buffer, 0, readedByteCnt);
                        copyCnt++;
                        if (copyCnt % 10 == 0)
                        {
                            // 한 프레임 쉬었다가
                            yield return null;
                        }
                    }
                    buffer = null;
                }

                // Disposing here writes the final padded block before the coroutine completes.
                cryptoOutputStream.Dispose();
            }
        }
    }


    /// <summary>
    /// Reverses Encrypt: it reads the plain header, rebuilds the key, decrypts, and then inflates
    /// if isCompress is set. A wrong password or mismatched settings usually surface as a padding
    /// error from the CryptoStream.
    /// </summary>
    public static void Decrypt(Stream inputStream, string password, Stream outputStream, bool isCompress = false,
            KeySizes keySize = KeySizes.Key128, CipherMode mode = CipherMode.CBC, PaddingMode padding = PaddingMode.PKCS7)
    {
        int saltSize = PasswordRandomizeSaltSize;
        int keySizeBytes = (int)keySize / 8;

        using (AesManaged aes = new AesManaged())
        {
            aes.BlockSize = BlockSize;
            aes.KeySize = (int)keySize;
            aes.Mode = mode;
            aes.Padding = padding;

            // * Read salt sufix 
            // - Create sufix salt with last byte size
            // - Read sufix salt
            int sufixSaltSize = inputStream.ReadByte();
            // The length byte sets how many salt bytes follow, and Encrypt always writes 16; on an
            // empty stream ReadByte returns -1 and the array allocation throws.
            byte[] sufixSalt = new byte[sufixSaltSize];
            inputStream.Read(sufixSalt, 0, sufixSalt.Length);

            Rfc2898DeriveBytes rfc = new Rfc2898DeriveBytes(password, sufixSalt);

            // Read IV
            // - Create iv with size of iv length
            // - Read iv string
            byte[] iv = new byte[saltSize];
            // The IV buffer reuses the 16-byte salt size, which equals the 128-bit AES block in
            // bytes.
            inputStream.Read(iv, 0, iv.Length);
            aes.IV = iv;

            // The same password and salt, with a matching keySize, reproduce the key used for
            // encryption.
            aes.Key = rfc.GetBytes(keySizeBytes);

            using (CryptoStream cryptoInputStream = new CryptoStream(inputStream, aes.CreateDecryptor(aes.Key, aes.IV), CryptoStreamMode.Read))
            {
                if (isCompress)
                {
                    using (DeflateStream deflateInputStream = new DeflateStream(cryptoInputStream, CompressionMode.Decompress))
                    {
                        int readedByteCnt = 0;
                        byte[] buffer = new byte[4096];
                        while ((readedByteCnt = deflateInputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            outputStream.Write(buffer, 0, readedByteCnt);
                        }
                    }
                }
                else
                {
                    int readedByteCnt = 0;
                    byte[] buffer = new byte[4096];
                    while ((readedByteCnt = cryptoInputStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        outputStream.Write(buffer, 0, readedByteCnt);
                    }
                }
            }
        }
    }
}


/// <summary>
/// One load request: the target object, a callback given either as a method name or as a delegate,
/// the bundle path, folder, file and asset key, and a table of extra values that is passed on to
/// the result.
/// </summary>
public class load_t
{
    public GameObject gameObject = null;
    public string callbackFunc = null;
    public Action<realData_t> callbackAction = null;

	public string path = null;
    public string folder1 = null;
	public string folder2 = null;

    public string file = null;
    public string key = null;

    public Hashtable hashValue = null;

    /// <summary>
    /// Maps the table columns FOLDER, FOLDER_SUB, BUNDLE and RESOURCE to path, folder1, file and
    /// key.
    /// </summary>
    public load_t( GameObject _gameObject, String _callbackFunc, GameDesignData.RESOURCE_Table.Row tblRes )
        : this( _gameObject, _callbackFunc, tblRes.FOLDER, tblRes.FOLDER_SUB, tblRes.BUNDLE, tblRes.RESOURCE )
    {

	}

    public load_t( GameObject _gameObject, Action<realData_t> _callbackAction, GameDesignData.RESOURCE_Table.Row tblRes )
        : this(_gameObject, _callbackAction, tblRes.FOLDER, tblRes.FOLDER_SUB, tblRes.BUNDLE, tblRes.RESOURCE)
    {

    }

    public load_t( GameObject _gameObject, string _callbackFunc, string _szPath, string _szFolder1, string _szFile, string _szKey )
    {
        hashValue = new Hashtable ();

        gameObject = _gameObject;
        callbackFunc = _callbackFunc;
        
        // The string-callback form lower-cases path, file and key; the delegate form below stores
        // them as given.
        path = _szPath.ToLower();
        folder1 = _szFolder1;

        file = _szFile.ToLower();
        key = _szKey.ToLower();
    }

    public load_t( GameObject _gameObject, Action<realData_t> _callbackAction, string _szPath, string _szFolder1, string _szFile, string _szKey )
    {
        hashValue = new Hashtable();

        gameObject = _gameObject;
        callbackAction = _callbackAction;

        path = _szPath;
        folder1 = _szFolder1;

        file = _szFile;
        key = _szKey;
    }

    /// <summary>
    /// True only when neither a method name nor a delegate is set; an empty name counts as unset.
    /// </summary>
    public bool IsNullCallback()
    {
        if (String.IsNullOrEmpty(callbackFunc) && callbackAction == null)
        {
            return true;
        }

        return false;
    }

    public void Put( string szKey, object value )
    {
        hashValue[szKey] = value;
    }

    /// <summary>
    /// Returns null for a key that was never put, as the Hashtable indexer does.
    /// </summary>
    public object Get( string szKey )
    {
        return hashValue[szKey];
    }
}

/// <summary>
/// Registry entry for one bundle file: the pending WWW download, its bundle once complete, and how
/// many handed-out results are using it.
/// </summary>
public class listData_t
{
	public string szKey = null;
	public WWW www = null;
	public int refCount = 0;
	public AssetBundle assetBundle = null;
	public bool isComplete = false;
	public float progress = 0.0f;

	public listData_t()
	{
		szKey = String.Empty;
		www = null;
		assetBundle = null;
		isComplete = false;
		refCount = 0;
		progress = 0.0f;
	}
}

public class realData_t
{
	public string name = null;
	public UnityEngine.Object asset = null;
	public AssetBundle assetBundle = null;
    public Hashtable hashValue = null;

    public realData_t()
    {
        hashValue = new Hashtable();
    }

    public void Put(string _szKey, object _value)
    {
        hashValue[_szKey] = _value;
    }

    public object Get(string _szKey)
    {
        return hashValue[_szKey];
    }
}

public class XLoadList
{
	/// <summary>
	/// Shared by every caller; keys are lower-cased file names, so "UI.bundle" and "ui.bundle"
	/// refer to the same entry.
	/// </summary>
	public static Dictionary<string, listData_t> dicData = new Dictionary<string, listData_t> ();

	/// <summary>
	/// Registers a new, incomplete entry; returns null when the file is already registered and
	/// leaves the existing entry untouched.
	/// </summary>
	public static listData_t InsertBundle( string szPath, string szFile, string szKey )
	{
		if( dicData.ContainsKey( szFile.ToLower() ) )
		{
			return null;
		}

        listData_t data = new listData_t ();
		data.szKey = szKey.ToLower();

        dicData[ szFile.ToLower() ] = data;

        return data;
	}

	/// <summary>
	/// Marks a registered entry complete by taking the bundle from its WWW and disposing the
	/// download. The entry and its www must exist, or the lookup or the www access throws; an entry
	/// that is already complete returns early.
	/// </summary>
	public static void Insert( string _szPath, string _szFile, string _szKey )
	{
		if( IsLoadComplete( _szFile ) )
		{
            return;
		}

        listData_t data = dicData[ _szFile.ToLower() ];
        data.assetBundle = data.www.assetBundle;
        data.isComplete = true;

		data.www.Dispose();
        data.www = null;
	}

    /// <summary>
    /// Needs a completed entry with a bundle and loads the asset by its lower-cased key. Each call
    /// adds one reference, to be balanced by one Remove, and the result shares the request's
    /// hashValue table.
    /// </summary>
    public static realData_t Get( load_t _data )
    {
        listData_t data = dicData[ _data.file.ToLower()];
		data.refCount++;

        realData_t realData = new realData_t
        {
            name = _data.key,
            asset = data.assetBundle.LoadAsset(_data.key.ToLower()),
            assetBundle = data.assetBundle,
            hashValue = _data.hashValue
        };

        return realData;
    }

	public static void Remove( string _szFile )
	{
		if( false == dicData.ContainsKey( _szFile.ToLower() ) )
		{
			return;
		}

        listData_t data = dicData[ _szFile.ToLower() ];
		data.refCount--;

        // Example: two Get calls leave refCount at 2. The first Remove drops it to 1 and keeps the
        // bundle. The second reaches 0, unloads the bundle together with its loaded assets, and
        // deletes the entry.
        if ( 0 >= data.refCount )
		{
            if ( null != data.assetBundle )
			{
                data.assetBundle.Unload ( true );
                data.assetBundle = null;
			}

            dicData.Remove ( _szFile.ToLower() );
		}
		data = null;
	}

	/// <summary>
	/// Unloads every bundle whatever its reference count and empties the registry.
	/// </summary>
	public static void RemoveAll()
	{
		foreach( KeyValuePair<string, listData_t> kvp in dicData )
		{
			if( null != kvp.Value.assetBundle )
			{
				kvp.Value.assetBundle.Unload( true );
				kvp.Value.assetBundle = null;
			}
		}

		dicData.Clear();
	}

	/// <summary>
	/// An unregistered file gives false from both IsLoadComplete and IsLoading, so the two are not
	/// simple opposites.
	/// </summary>
	public static bool IsLoadComplete( string _szfile )
	{
        if ( dicData.ContainsKey( _szfile.ToLower() ) )
		{
            listData_t data = dicData[ _szfile.ToLower() ];
			if( data.isComplete )
			{
				return true;
			}
		}

		return false;
	}

	public static bool IsLoading( string _szfile )
	{
        if (dicData.ContainsKey( _szfile.ToLower() ) )
		{
            listData_t data = dicData[ _szfile.ToLower() ];
			if( false == data.isComplete )
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Returns 0 for an unregistered file; otherwise it returns whatever was last stored in the
	/// entry's progress field.
	/// </summary>
	public static float Progress( string _szFile )
	{
		if( dicData.ContainsKey( _szFile.ToLower() ) )
		{
            listData_t data = dicData[ _szFile.ToLower() ];
			return data.progress;
		}

		return 0.0f;
	}
}
