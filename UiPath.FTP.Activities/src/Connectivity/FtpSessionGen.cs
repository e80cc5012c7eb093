using System;
using System.Collections.Generic;
using FluentFTP;
using Renci.SshNet;

namespace UiPath.FTP.Activities.Connectivity
{
  /// <summary>
  /// One FTP or SFTP session, as the connection dialog tests it. Protocol 0 is SFTP, logging in
  /// with the key file (when given) and the password (when given); protocol 1 is plain FTP with
  /// the password. Connect throws with the server's or the network's reason when it fails.
  /// </summary>
  public class FtpSessionGen
  {
    private readonly int protocol;
    private readonly string host;
    private readonly string username;
    private readonly string password;
    private readonly int port;
    private readonly string keyFiles;
    private FtpClient ftpClient;
    private SftpClient sftpClient;

    /// <param name="keyFiles">"path&lt;pass phrase&gt;", a path alone, or null/empty for no key file.</param>
    public FtpSessionGen(int protocol, string host, string username, string password, int port, string keyFiles)
    {
      this.protocol = protocol;
      this.host = host;
      this.username = username;
      this.password = password;
      this.port = port;
      this.keyFiles = keyFiles;
    }

    public void Connect()
    {
      Disconnect();
      if (protocol == 0)
      {
        var methods = new List<AuthenticationMethod>();
        if (!String.IsNullOrWhiteSpace(keyFiles))
        {
          var (path, passPhrase) = SplitKeyFiles(keyFiles);
          var key = String.IsNullOrEmpty(passPhrase) ? new PrivateKeyFile(path) : new PrivateKeyFile(path, passPhrase);
          methods.Add(new PrivateKeyAuthenticationMethod(username, key));
        }
        if (password != null)
        {
          methods.Add(new PasswordAuthenticationMethod(username, password));
        }
        if (methods.Count == 0)
        {
          methods.Add(new NoneAuthenticationMethod(username));
        }
        var client = new SftpClient(new ConnectionInfo(host, port, username, methods.ToArray()));
        try
        {
          client.Connect();
        }
        catch
        {
          client.Dispose();
          throw;
        }
        sftpClient = client;
      }
      else if (protocol == 1)
      {
        var client = new FtpClient(host, username, password, port);
        try
        {
          client.Connect();
        }
        catch
        {
          client.Dispose();
          throw;
        }
        ftpClient = client;
      }
      else
      {
        throw new NotSupportedException("Unknown protocol " + protocol + ": 0 is SFTP, 1 is FTP.");
      }
    }

    public bool IsConnected()
    {
      return protocol == 0 ? sftpClient != null && sftpClient.IsConnected : ftpClient != null && ftpClient.IsConnected;
    }

    public void Disconnect()
    {
      if (sftpClient != null)
      {
        sftpClient.Dispose();
        sftpClient = null;
      }
      if (ftpClient != null)
      {
        ftpClient.Dispose();
        ftpClient = null;
      }
    }

    /// <summary>
    /// Splits "path&lt;pass phrase&gt;" as the connection dialog writes it: the path is everything
    /// before the first "&lt;" and the pass phrase everything between it and the last "&gt;". Without
    /// both marks, in that order, the whole text is the path and there is no pass phrase.
    /// </summary>
    private static (string Path, string PassPhrase) SplitKeyFiles(string keyFiles)
    {
      var value = keyFiles.Trim();
      int open = value.IndexOf('<');
      int close = value.LastIndexOf('>');
      if (open >= 0 && close > open)
      {
        return (value.Substring(0, open), value.Substring(open + 1, close - open - 1));
      }
      return (value, null);
    }
  }
}
