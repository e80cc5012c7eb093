/*
 * Edits the key-file settings of an FTP activity and tests its connection from the designer. The
 * constructor reads the KeyFiles argument of the model item and splits a literal "path<pass>"
 * value into KeyFile and PassCode, or only flags it when the value is a VB expression.
 * GetKeyFilesValue joins the two back into one string, and ConnectButton stores that string after
 * OK. VerifyConnection reads Host, Username, Password, Port and SecureFTP from the same model
 * item, opens a session with them and reports the result in a message box. Each property setter
 * raises PropertyChanged so that XAML bindings refresh.
 */
using System;
using System.Activities;
using System.Activities.Presentation.Model;
using System.Activities.Presentation;
using System.Activities.Expressions;
using Microsoft.VisualBasic.Activities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Microsoft.Win32;
using UiPath.FTP.Activities.Connectivity;

namespace UiPath.FTP.Activities.Design
{
  public partial class ConnectionDialog : WorkflowElementDialog, INotifyPropertyChanged
  {
    private static string emptyFieldErrorMessage = "To verify connection Host, Port and Username must be set.";
    private static string usingVariableErrorMessage = "Verify connection cannot be used when providing variables for Host, Port, Username, Password or KeyFiles.";
    
    private bool keyFilesSetFromVariable = false;
    /// <summary>
    /// True when KeyFiles is a VB expression, whose text cannot be split into a file and a pass
    /// code. VerifyConnection then refuses to test a secure connection.
    /// </summary>
    public bool KeyFilesSetFromVariable
    {
      get { return keyFilesSetFromVariable; }
      set { keyFilesSetFromVariable = value; NotifyOfPropertyChange("KeyFilesSetFromVariable"); }
    }
    private string keyFile;
    public string KeyFile
    {
      get { return keyFile; }
      set { keyFile = value; NotifyOfPropertyChange("KeyFile"); }
    }
    private string passCode;
    public string PassCode
    {
      get { return passCode; }
      set { passCode = value; NotifyOfPropertyChange("PassCode"); }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raises the event only when there are subscribers, passing the name that each setter gives
    /// for its own property.
    /// </summary>
    protected virtual void NotifyOfPropertyChange(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    public ConnectionDialog(ModelItem modelItem)
    {
      this.ModelItem = modelItem;
      this.Context = modelItem.GetEditingContext();
      InitializeComponent();
      try
      {
        // The empty catch at the end leaves KeyFile and PassCode at their defaults if any step
        // fails, so the dialog still opens.
        var keyFilesArg = ModelItem.Properties["KeyFiles"].ComputedValue as InArgument<string>;
        if (keyFilesArg != null)
        {
          if (keyFilesArg.Expression is VisualBasicValue<string>)
          {
            KeyFilesSetFromVariable = true;
          }
          else
          {
            var keyFiles = keyFilesArg.Expression.ToString();
            if (!String.IsNullOrWhiteSpace(keyFiles))
            {
              keyFiles = keyFiles.Trim();
              KeyFile = keyFiles;
              // With "key.ppk<abc>", '<' is at 7 and '>' is at 11, so KeyFile becomes "key.ppk"
              // and the pass length is 11-7-1=3, giving PassCode "abc". Without both brackets,
              // KeyFile keeps the whole trimmed text.
              int openPassCodeIndex = keyFiles.IndexOf("<");
              int closePassCodeIndex = keyFiles.LastIndexOf(">");
              if (openPassCodeIndex >= 0 && closePassCodeIndex > 0)
              {
                KeyFile = keyFiles.Substring(0, openPassCodeIndex);
                var passlength = closePassCodeIndex - openPassCodeIndex - 1;
                PassCode = keyFiles.Substring(openPassCodeIndex + 1, passlength);
              }
            }
          }
        }
      }
      catch { }
    }

    private void VerifyConnection()
    {
      try
      {
        var hostArg = ModelItem.Properties["Host"].ComputedValue as InArgument<string>;
        var usernameArg = ModelItem.Properties["Username"].ComputedValue as InArgument<string>;
        var passwordArg = ModelItem.Properties["Password"].ComputedValue as InArgument<string>;
        var portArg = ModelItem.Properties["Port"].ComputedValue as InArgument<int>;
        // A missing argument or a null expression means the field was left empty in the designer.
        if (hostArg == null || usernameArg == null || portArg == null || hostArg.Expression == null || usernameArg.Expression == null || portArg.Expression == null)
        {
          throw new Exception(emptyFieldErrorMessage);
        }
        // Expressions that use variables have no value at design time, so only literal values can
        // be used for the test.
        if (hostArg.Expression is VisualBasicValue<string> || usernameArg.Expression is VisualBasicValue<string> || 
            (passwordArg != null && passwordArg.Expression is VisualBasicValue<string>) || portArg.Expression is VisualBasicValue<int>)
        {
          throw new Exception(usingVariableErrorMessage);
        }

        var host = hostArg.Expression.ToString();
        var username = usernameArg.Expression.ToString();
        if (host == null || username == null)
        {
          throw new Exception(emptyFieldErrorMessage);
        }
        // The port value can only be read here if it is a Literal<int>.
        if (!(portArg.Expression is Literal<int>))
        {
          throw new Exception(emptyFieldErrorMessage);
        }
        var port = (portArg.Expression as Literal<int>).Value;
        string password = null;
        if (passwordArg != null && passwordArg.Expression != null)
        {
          password = passwordArg.Expression.ToString();
        }
        // A missing or non-bool SecureFTP is treated as false.
        bool? secureFtp = ModelItem.Properties["SecureFTP"].ComputedValue as bool?;

        var secure = secureFtp == null ? false : (bool)secureFtp;
        var protocol = 0;
        FtpSessionGen ftpSession;
        // A secure session uses protocol 0 and passes the joined key-file string. A plain session
        // uses protocol 1 and an empty key-file string.
        if (secure)
        {
          if (KeyFilesSetFromVariable)
          {
            throw new Exception(usingVariableErrorMessage);
          }
          ftpSession = new FtpSessionGen(protocol, host, username, password, port, GetKeyFilesValue());
        }
        else
        {
          protocol = 1;
          ftpSession = new FtpSessionGen(protocol, host, username, password, port, "");
        }
        ftpSession.Connect();
        if (ftpSession.IsConnected())
        {
          MessageBox.Show("Connection is OK");
          ftpSession.Disconnect();
        }
        else
        {
          MessageBox.Show("Connection failed");
        }
      }
      catch (Exception ex)
      {
        // Both validation messages and connection errors reach the user through this message box.
        MessageBox.Show(ex.Message);
      }
    }

    private void btnTest_Click(object sender, RoutedEventArgs e)
    {
      // VerifyConnection catches its own exceptions, so the cursor is reset after a failed test
      // too.
      Mouse.OverrideCursor = Cursors.Wait;
      VerifyConnection();
      Mouse.OverrideCursor = null;
    }

    private void btnSelFile_Click(object sender, RoutedEventArgs e)
    {
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Title = "Select a file";
      openFileDialog.Filter = "Files|*.*";
      // If the file dialog is cancelled, the key file box keeps its path.
      if (openFileDialog.ShowDialog() == true)
      {
        this.txtFile.Text = openFileDialog.FileName;
      }
    }

    /// <summary>
    /// Reverses the constructor's parsing. KeyFile "key.ppk" with PassCode "abc" gives
    /// "key.ppk&lt;abc&gt;". A null PassCode gives just the path, and a null KeyFile gives null.
    /// </summary>
    public string GetKeyFilesValue()
    {
      // This method returns a string like: "path_to_file.ppk<pass_phrase>"
      if (KeyFile == null)
      {
        return null;
      }
      var val = KeyFile;
      if (PassCode != null)
      {
        val = val + "<" + PassCode + ">";
      }
      return val;
    }
  }
}
