/*
 * Wraps a SharpZipLib ZipFile opened over a stream, so single entries of a bundled texture archive
 * can be looked up and read as byte arrays. Init must run first: it writes the bundled archive to
 * persistent storage and opens it. Contain, the read methods, the isInMem setter and Close all use
 * the ZipFile and stream it leaves open. WriteZip is separate and builds a one-entry archive in a
 * stream of its own.
 */
using System;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;
using UnityEngine;
using Random = UnityEngine.Random;

public class ZipRW
{
	public enum OutStreamType
	{
		File,
		Mem
	}
	private Stream ms;
	private ZipFile zfile;
	public OutStreamType m_outStreamType = OutStreamType.File;

	private bool _isInMem;
	/// <summary>
	/// Setting it closes the open archive and stream, which must already exist, then reopens the
	/// archive either from an in-memory copy of the bundled asset or from the file on disk.
	/// </summary>
	private bool isInMem
	{
		get
		{
			return _isInMem;
		}
		set
		{
			_isInMem = value;
			zfile.Close();
			ms.Close();
			if ( _isInMem )
			{
				ms = new MemoryStream(64);
				TextAsset zipAsset = Singleton<GameDataManager>.Instance.LoadObject<TextAsset>("CardTextures");
				ms.Write(zipAsset.bytes, 0, zipAsset.bytes.Length);
				Resources.UnloadAsset(zipAsset);
			}
			else
			{
				string path = Application.persistentDataPath + "/CardTex.zip";
				ms = new BufferedStream(new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite));
			}

			zfile = new ZipFile(ms);
		}
	}
	Stream outstream;
    public ZipRW( )
    {
    }

    /// <summary>
    /// Copies the bundled archive to disk on every call, overwriting the earlier copy, then opens
    /// it, closing the archive an earlier call opened.
    /// </summary>
    public void Init()
    {
		string path = Application.persistentDataPath + "/CardTex.zip";
		TextAsset zipAsset = Singleton<GameDataManager>.Instance.LoadObject<TextAsset>("CardTextures");
		if ( zfile != null )
			zfile.Close();
		if ( ms != null )
			ms.Close();
		File.WriteAllBytes(path, zipAsset.bytes);

		ms = new FileStream( path, FileMode.OpenOrCreate, FileAccess.ReadWrite );
		zfile = new ZipFile( ms );
		Resources.UnloadAsset(zipAsset);
    }
    
    /// <summary>
    /// GetEntry returns null for a missing name, which this turns into false.
    /// </summary>
    public bool Contain(string fileName)
    {
		ZipEntry en = zfile.GetEntry(fileName);
		return en != null;
    }

	/// <summary>
	/// Expects the entry to exist. Reads until Size bytes are in, since one Read call on a
	/// compressed stream may return fewer.
	/// </summary>
	public byte[] ReadZip( string fileName )
    {     
        ZipEntry entry = zfile.GetEntry( fileName );

		using( Stream isz = zfile.GetInputStream(entry) )
		{
            byte[] b = new byte[entry.Size];  
            ReadFully(isz, b);
            return b;
		}      
    }

    public byte[] ReadZipMem( string fileName )
    {
        ZipEntry entry = zfile.GetEntry( fileName );

        using( Stream isz = zfile.GetInputStream( entry ) )
        {            
            byte[] b = new byte[entry.Size];
            using( MemoryStream ms = new MemoryStream( b, true ) )
            {
               
                ReadFully( isz, b );
                return b;
            }
        }
    }


	/// <summary>
	/// Writes data as the only entry of a new archive, stored without compression; the using block
	/// disposes the output stream once Finish has written the end of the archive.
	/// </summary>
	public void WriteZip( OutStreamType type, byte[] data, string fileName )
	{
		if( type == OutStreamType.Mem )
		{
			outstream = new MemoryStream( 64 );
		}
		else if( type == OutStreamType.File )
		{
			outstream = new FileStream( "D:/tex.zip", FileMode.OpenOrCreate, FileAccess.ReadWrite );
		}
        
		using( outstream )
		{
			ZipOutputStream zipStream = new ZipOutputStream( outstream );
			ZipEntry zen = new ZipEntry( fileName );
			zen.CompressionMethod = CompressionMethod.Stored;
			zipStream.PutNextEntry( zen );
			zipStream.Write( data, 0, data.Length );
			zipStream.Finish();
		}      
	}
	/// <summary>
	/// Stops early if the stream ends, leaving the remaining bytes of b as zero.
	/// </summary>
	private static void ReadFully( Stream s, byte[] b )
	{
		int read = 0;
		while( read < b.Length )
		{
			int n = s.Read( b, read, b.Length - read );
			if( n <= 0 )
				break;
			read += n;
		}
	}
	/// <summary>
	/// Closes the archive before the underlying stream it reads from.
	/// </summary>
	public void Close()
	{
		zfile.Close();
		ms.Close();
	}
}
