/*
 * Traces the SOAP messages that pass through a web service call, with the contents of any Password
 * element masked. RegisterStandardSoapTracer adds WebServiceTracer to the configured SOAP
 * extension types. ChainStream must run first, since it sets both stream fields. ProcessMessage
 * then traces the buffered outgoing XML after serialization and copies it onward, and before
 * deserialization it copies the incoming XML into the buffer, traces it and rewinds it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.Services.Configuration;
using System.Web.Services.Protocols;
using TorvoZo.Common.Trace;

namespace TorvoZo.Common.WebServiceTrace
{
  public static class WebServiceTrace
  {
    public static void RegisterStandardSoapTracer()
    {
      WebServiceTraceRegister.RegisterExtension(typeof(WebServiceTracer));
    }
  }

  internal class WebServiceTracer: SoapExtension
  {
    private Stream _streamBeforeDeserialize;
    private Stream _streamAfterSerialize;

    public override object GetInitializer(System.Type serviceType)
    {
      return serviceType.FullName;
    }

    /// <summary>
    /// Keeps the framework's stream and hands back a fresh MemoryStream, so serialized output is
    /// written into this buffer and deserialization later reads from it.
    /// </summary>
    public override Stream ChainStream(Stream stream)
    {
      _streamBeforeDeserialize = stream;
      _streamAfterSerialize = new MemoryStream();
      return _streamAfterSerialize;
    }

    public override object GetInitializer(LogicalMethodInfo methodInfo, SoapExtensionAttribute attribute)
    {
      return string.Empty;
    }

    public override void Initialize(object initializer)
    {
    }

    public override void ProcessMessage(SoapMessage message)
    {
      switch (message.Stage)
      {
        case SoapMessageStage.BeforeSerialize:
          break;
        case SoapMessageStage.AfterSerialize:
          TraceRequest(message);
          break;
        case SoapMessageStage.BeforeDeserialize:
          TraceResponse(message);
          break;
        case SoapMessageStage.AfterDeserialize:
          break;
      }
    }

    private void TraceRequest(SoapMessage soapMessage)
    {
      // Rewound to read everything the serializer wrote, then rewound again so StreamCopy forwards
      // the whole buffer.
      _streamAfterSerialize.Position = 0;
      string request = new StreamReader(_streamAfterSerialize).ReadToEnd();
      _streamAfterSerialize.Position = 0;

      TraceMessage(soapMessage.Url, soapMessage.MethodInfo.Name, true, request);

      StreamCopy(_streamAfterSerialize, _streamBeforeDeserialize);
    }

    private void TraceResponse(SoapMessage soapMessage)
    {
      // The buffer is rewound after tracing so the deserializer reads the copied message from its
      // start.
      StreamCopy(_streamBeforeDeserialize, _streamAfterSerialize);
      _streamAfterSerialize.Position = 0;
      string response = new StreamReader(_streamAfterSerialize).ReadToEnd();

      TraceMessage(soapMessage.Url, soapMessage.MethodInfo.Name, false, response);
      _streamAfterSerialize.Position = 0;
    }

    /// <summary>
    /// WriteLine appends a line terminator after the copied text. Neither the reader nor the writer
    /// is disposed, so both streams stay open.
    /// </summary>
    private static void StreamCopy(Stream from, Stream to)
    {
      TextReader reader = new StreamReader(from);
      StreamWriter writer = new StreamWriter(to);
      writer.WriteLine(reader.ReadToEnd());
      writer.Flush();
    }

    private static void TraceMessage(string url, string methodName, bool isRequest, string message)
    {
      // Calls to a method with this name are not traced.
      if (methodName == "SaveTraceFiles")
      {
        return;
      }

      Trace.Trace.Write(
        string.Format("{0} ({1}) {2}", isRequest ? "REQUEST" : "RESPONSE", methodName, url),
        System.Diagnostics.TraceLevel.Verbose,
        "WebCall",
        "Common");

      Trace.Trace.Write(
        ReplaceStringBetween(message, "<Password>", "</Password>", "*******"),
        System.Diagnostics.TraceLevel.Verbose,
        "WebCall",
        "Common");
    }

    private static bool IsValidXMLCharacter(char c)
    {
      if (c >= 0x00 && c <= 0x7F)
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// The default comparison is case-insensitive. Empty text or markers, or no closing marker
    /// after an opener, return the text unchanged. For example,
    /// "&lt;Password&gt;abc&lt;/Password&gt;" with "***" gives
    /// "&lt;Password&gt;***&lt;/Password&gt;".
    /// </summary>
    private static string ReplaceStringBetween(string text, string first, string second, string replacement, StringComparison comparisonType = StringComparison.InvariantCultureIgnoreCase)
    {
      string retVal = text;

      if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(first) && !string.IsNullOrEmpty(second))
      {
        int startIndex = 0;
        while (startIndex < retVal.Length)
        {
          int firstIndex = retVal.IndexOf(first, startIndex, comparisonType);
          if (firstIndex < 0)
          {
            return retVal;
          }

          int secondIndex = retVal.IndexOf(second, firstIndex + first.Length, comparisonType);
          if (secondIndex < 0)
          {
            return retVal;
          }

          var newItemsBegin = retVal.Substring(0, firstIndex + first.Length);
          var newItemsEnd = retVal.Substring(secondIndex);
          retVal = newItemsBegin + replacement + newItemsEnd;
          // Continues just past the closing marker. In the example the result has length 24 and
          // the kept tail has length 11, so 13 + 11 = 24 and the loop ends.
          startIndex = retVal.Length - newItemsEnd.Length + second.Length;
        }
      }

      return retVal;
    }
  }
}
