/*
 * Writes trace text to a log file that is opened lazily on the first Write or WriteLine. The path
 * defaults to a relative file name and is replaced by a configured "fileName" attribute when the
 * file is opened. A file last written on an earlier day is deleted first, and an empty file gets a
 * start line. Dispose closes the writer and then the stream.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace TorvoZo.OposCashDesk
{
  /// <summary> 
  /// Wirte log file messages for trace 
  /// </summary> 
  internal class OposTraceListener : TraceListener
  {
    private string _fileName = ".\\Torvozo.OposCashDesk.Trace.log";
    private StreamWriter? writer;
    private FileStream? fs;

    // Gets the attributes from configuration file 
    void ParseAttributes()
    {
      if (Attributes.ContainsKey("fileName"))
      {
        _fileName = Attributes["fileName"];
      }
    }

    // returns the supported attributes 
    protected override string[] GetSupportedAttributes()
    {
      return new string[] { "fileName" };
    }

    // This is needed to flush the remaining content in the buffer to file 
    protected override void Dispose(bool disposing)
    {
      if (writer != null)
      {
        try
        {
          writer.Close();
        }
        catch
        {
        }
      }
      if (fs != null)
      {
        try
        {
          fs.Close();
        }
        catch
        {
        }
      }
      
      base.Dispose(disposing);
    }
    
    public override void Flush()
    {
      if (writer != null)
      {
        writer.Flush();
      }
    }
    
    public override void Write(string message)
    {
      CheckFile();
      if (writer != null)
      {
        writer.Write(message);
      }
    }

    public override void WriteLine(string message)
    {
      CheckFile();
      if (writer != null)
      {
        writer.WriteLine(message);
      }
    }

    private void CheckFile()
    {
      if (writer != null)
      {
        return;
      }
      ParseAttributes();
      try
      {
        if (File.Exists(_fileName))
        {
          DateTime lastWritten = File.GetLastWriteTime(_fileName);
          // Example: a file last written on day 364 of last year, checked on day 2, passes the day
          // test but fails the year test, so it is deleted.
          if (lastWritten.DayOfYear < DateTime.Now.DayOfYear || lastWritten.Year < DateTime.Now.Year)
          {
            File.Delete(_fileName);
          }
        }
      }
      catch
      {
      }
      try
      {
        // If opening fails, writer stays null, so writes do nothing and the next write tries
        // again.
        fs = new FileStream(_fileName, FileMode.Append, FileAccess.Write, FileShare.Read);
        writer = new StreamWriter(fs);

        // Length zero means a new or emptied file, so the start line is written once per file.
        if (fs.Length == 0)
        {
          writer.WriteLine("New trace log startet at " + DateTime.Now.ToString());
          writer.Flush();
        }
      }
      catch
      {
      }
    }
  }
}
