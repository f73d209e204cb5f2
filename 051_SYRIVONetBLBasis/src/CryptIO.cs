/*
 * Makes sure a file is stored encrypted, then hands its plain text back through ReadToEnd. The
 * constructor checks the file for a five-byte marker; if the marker is missing, it treats the
 * content as plain text, encrypts it and rewrites the file in place. ReadToEnd then decrypts
 * everything from the current stream position onward. Both steps build their DES key from the
 * nested intKey class, so they always agree on the key.
 */
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System;
using System.Text;

namespace SYRIVO.Net.BL.Basis
{
  /// <summary>
  /// SchnittstellenBrücke Crypt-Objekt, soll bei allen Flow-Releases verwendet werden, die verschlüsselten Dateien enthalten
  /// (z.B. attr.txt, passwd.txt)
  /// Als Superklasse dient StreamReader, von dem auch der Rumph 'BaseStream' beerbt wird (als Workaround für nicht überschreibbare 'Abstract-' Membervariablen)
  /// </summary>
  public class CryptIO : StreamReader
  {
    /// <summary>
    /// Overrides the stream StreamReader would use; the BaseStream property returns it, so the
    /// reads below use this FileStream.
    /// </summary>
    private FileStream _baseStream;

    public CryptIO(string path, Encoding encoding)
      : base(path, encoding)
    {
      // Closes the reader that the base constructor opened on the path, before the path is
      // reopened with wider sharing.
      this.Close(); // Streams schließen: basis, tmp

      // FileShare.ReadWrite | FileShare.Delete lets File.Copy overwrite the file further down
      // while this stream is still open.
      _baseStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
      BinaryReader ftmpin = new BinaryReader(BaseStream);
      byte[] schutzstring = new byte[] { 0x00, 0xff, 0x00, 0xff, 0x00 };
      ftmpin.Read(schutzstring, 0, 5);
      // A file shorter than five bytes leaves the array's preset values in place; an empty file
      // therefore already matches the marker and is treated as encrypted.
      if (schutzstring[0] != 0x00 || schutzstring[1] != 0xff || schutzstring[2] != 0x00 || schutzstring[3] != 0xff || schutzstring[4] != 0x00) // ist der Rumph verschlüsselt?
      {
        ftmpin.BaseStream.Seek(0, SeekOrigin.Begin);

        schutzstring = new byte[] { 0x00, 0xff, 0x00, 0xff, 0x00 };
        string newPath = Path.GetTempFileName();
        FileStream ftmpout = System.IO.File.Open(newPath, FileMode.Create);
        ftmpout.Write(schutzstring, 0, 5);
        ftmpout.Flush();

        DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
        provider.Key = new intKey().Key;
        byte[] rumpfin = new byte[BaseStream.Length];
        BaseStream.Read(rumpfin, 0, (int)BaseStream.Length);
        // Pads the content with 100 spare bytes before and after it; ReadToEnd strips them again.
        // Example: 10 plain bytes become 210, and DES padding grows that to 216.
        byte[] fileToEncrypt = new byte[rumpfin.Length + 200];
        Array.Copy(rumpfin, 0, fileToEncrypt, 100, rumpfin.Length);
        var myencryptor = provider.CreateEncryptor();
        fileToEncrypt = myencryptor.TransformFinalBlock(fileToEncrypt, 0, fileToEncrypt.Length);
        ftmpout.Write(fileToEncrypt, 0, fileToEncrypt.Length);
        ftmpout.Close();

        // Moves past the marker so that a later ReadToEnd starts at the ciphertext.
        BaseStream.Seek(5, SeekOrigin.Begin);
        System.IO.File.Copy(newPath, path, true);  // finalen Rumph löschen, wenn nötig
        System.IO.File.Delete(newPath);
      }
    }

    /// <summary>
    /// Ermöglicht das Lesen des verschlüsselten Textes aus der Datei.
    /// </summary>
    /// <returns>Der Text, der sich vor der Verschlüsselung in der Datei befand.</returns>
    /// <remarks>
    /// Diese Methode liest den Text, den die Datei zum Zeitpunkt des Aufrufes enthält, und gibt die Zeichenfolge als Text zurück.
    /// </remarks>
    public override string ReadToEnd()
    {
      // Reads from the current position, which sits just after the marker once the constructor has
      // run.
      byte[] buffer = new byte[BaseStream.Length - BaseStream.Position];
      BaseStream.Read(buffer, 0, (int)BaseStream.Length - (int)BaseStream.Position);
      DESCryptoServiceProvider provider = new DESCryptoServiceProvider();
      provider.Key = new intKey().Key;
      var myDecryptor = provider.CreateDecryptor();
      buffer = myDecryptor.TransformFinalBlock(buffer, 0, buffer.Length);
      // Drops the 100-byte pads. With CBC, a differing IV garbles only the first 8-byte block, and
      // that block falls inside the dropped lead. Example: 210 decrypted bytes yield
      // GetString(buffer, 100, 10).
      return ((CurrentEncoding == null) ? Encoding.Default : CurrentEncoding).GetString(buffer, 100, buffer.Length - 200);
    }

    private new int Read()
    {
      return base.Read();
    }

    private new int Read(char[] buffer, int index, int count)
    {
      return base.Read(buffer, index, count);
    }

    private new int ReadBlock(char[] buffer, int index, int count)
    {
      return base.ReadBlock(buffer, index, count);
    }

    private new string ReadLine()
    {
      return base.ReadLine();
    }

    public override Stream BaseStream
    {
      get { return _baseStream; }
    }

    /// <summary>
    /// Closes the FileStream that was opened here, because the base reader was closed in the
    /// constructor before this stream was set up.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && _baseStream != null)
      {
        _baseStream.Close();
      }
      base.Dispose(disposing);
    }

    internal class intKey
    {
      protected byte[] key;

      internal intKey()
      {
        List<byte> tmpKey = new List<byte>();

        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());

        tmpKey.Add(0x00);
        tmpKey.Add(0x00);
        tmpKey.Add(0x01);
        tmpKey.Add(0x23);
        tmpKey.Add(0x45);
        tmpKey.Add(0x67);
        tmpKey.Add(0x89);
        tmpKey.Add(0xAB);
        tmpKey.Add(0xCD);
        tmpKey.Add(0xEF);
        tmpKey.Add(0x00);
        tmpKey.Add(0x00);
        tmpKey.Add(0x00);
        tmpKey.Add(0x00);
        tmpKey.Add(0x00);
        tmpKey.Add(0x00);

        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());
        tmpKey.AddRange(Guid.Empty.ToByteArray());

        key = tmpKey.ToArray();
      }
      internal byte[] Key
      {
        get
        {
          byte[] retVal = new byte[8];
          // A DES key is 8 bytes long, so this property returns the 8 bytes starting at offset 82
          // of the 176-byte array built above.
          Array.Copy(key, 82, retVal, 0, 8);
          return retVal;
        }
      }
    }
  }

}
