using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ZalsaNia.Planner.Deployment.Kernel.TX
{
  /// <summary>
  /// Summary description for Crypt.
  /// </summary>
  public class Crypt
  {
    #region Constants
    private const string ENCODING_PASSWORD = "CHANGEME";
    #endregion

    #region Methods
    /// <summary>
    /// Encrypt a file in .Net with the specified key.
    /// </summary>
    /// <param name="inDecryptedFilePath">Path of the file.</param>
    /// <param name="inEncryptedFilePath">Path of the file to write.</param>
    public static void EncryptFile( string inDecryptedFilePath, string inEncryptedFilePath )
    {
      EncryptFile( inDecryptedFilePath, inEncryptedFilePath, ENCODING_PASSWORD );
    }

    /// <summary>
    /// Encrypt a file to the specified output filename given an input
    /// filename.
    /// </summary>
    /// <param name="sInputFilename">Path of the file.</param>
    /// <param name="sOutputFilename">Path of the file to write.</param>
    /// <param name="sKey">Key for encryption.</param>
    private static void EncryptFile( string sInputFilename, string sOutputFilename, string sKey )
    {
      using ( FileStream fsInput = new FileStream( sInputFilename, FileMode.Open, FileAccess.Read ) )
      using ( FileStream fsEncrypted = new FileStream( sOutputFilename, FileMode.Create, FileAccess.Write ) )
      {
        DESCryptoServiceProvider DES = new DESCryptoServiceProvider();

        DES.Key = ASCIIEncoding.ASCII.GetBytes( sKey );
        DES.IV = ASCIIEncoding.ASCII.GetBytes( sKey );

        ICryptoTransform desencrypt = DES.CreateEncryptor();
        using ( CryptoStream cryptostream = new CryptoStream( fsEncrypted, desencrypt, CryptoStreamMode.Write ) )
        {
          byte[] bytearrayinput = new byte[fsInput.Length];
          fsInput.Read( bytearrayinput, 0, bytearrayinput.Length );
          cryptostream.Write( bytearrayinput, 0, bytearrayinput.Length );
          cryptostream.Close();
        }

        fsInput.Close();
        fsEncrypted.Close();
      }
    }

    /// <summary>
    /// Decrypt a file.
    /// </summary>
    /// <param name="inEncryptedFilePath">Path to the file.</param>
    /// <param name="inDecryptedFilePath">Path of the file to write</param>
    internal static void DecryptFile( string inEncryptedFilePath, string inDecryptedFilePath )
    {
      DecryptFile( inEncryptedFilePath, inDecryptedFilePath, ENCODING_PASSWORD );
    }

    /// <summary>
    /// Decrypt a file.
    /// </summary>
    /// <param name="sInputFilename">Path to the file.</param>
    /// <param name="sOutputFilename">Path of the file to write.</param>
    /// <param name="sKey">Key for decryption.</param>
    private static void DecryptFile( string sInputFilename, string sOutputFilename, string sKey )
    {
      DESCryptoServiceProvider DES = new DESCryptoServiceProvider();
      //A 64 bit key and IV is required for this provider.
      //Set secret key For DES algorithm.
      DES.Key = ASCIIEncoding.ASCII.GetBytes( sKey );
      //Set initialization vector.
      DES.IV = ASCIIEncoding.ASCII.GetBytes( sKey );

      //Create a file stream To read the encrypted file back.
      using ( FileStream fsread = new FileStream( sInputFilename,
         FileMode.Open,
         FileAccess.Read ) )
      {
        //Create a DES decryptor from the DES instance.
        ICryptoTransform desdecrypt = DES.CreateDecryptor();
        //Create crypto stream set To read And do a
        //DES decryption transform on incoming bytes.
        using ( CryptoStream cryptostreamDecr = new CryptoStream( fsread,
           desdecrypt,
           CryptoStreamMode.Read ) )
        //Write the contents Of the decrypted file.
        using ( FileStream fsDecrypted = new FileStream( sOutputFilename,
           FileMode.Create,
           FileAccess.Write ) )
        {
          byte[] bArray = new byte[1024];
          int bSize = 10;
          while ( bSize != 0 )
          {
            bSize = cryptostreamDecr.Read( bArray, 0, bArray.Length );
            if ( bSize != 0 )
              fsDecrypted.Write( bArray, 0, bSize );
          }
          fsDecrypted.Close();
          cryptostreamDecr.Close();
        }
        fsread.Close();
      }
    }
    #endregion
  }
}
