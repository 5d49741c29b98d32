using System;

namespace TorvoZo.Communications
{
  /******************************************************************************/

  /// <summary>
  /// This enumeration is used to define a baudrate for &lt;t&gt;SerialCommunication&lt;/t&gt;.
  /// </summary>
    public enum EBaudrate
    {
        /// <summary>
        /// The numeric values equal the bit rates themselves, so a member can be cast to int to get
        /// the rate, for example Baudrate9600 gives 9600.
        /// </summary>
        Baudrate110 = 110,
        Baudrate300 = 300,
        Baudrate600 = 600,
        Baudrate1200 = 1200,
        Baudrate2400 = 2400,
        Baudrate4800 = 4800,
        Baudrate7200 = 7200,
        Baudrate9600 = 9600,
        Baudrate14400 = 14400,
        Baudrate19200 = 19200,
        Baudrate38400 = 38400,
        Baudrate56000 = 56000,
        Baudrate57600 = 57600,
        Baudrate115200 = 115200,
        Baudrate128000 = 128000,
        Baudrate230400 = 230400,
        Baudrate256000 = 256000,
    };

  /******************************************************************************/

  /// <summary>
  /// This enumeration is used to define the amount of data bits to be used with &lt;t&gt;SerialCommunication&lt;/t&gt;.
  /// </summary>
  public enum EDataBits
    {
      /// <summary>
      /// Values equal the bit count, so FiveDataBits cast to int gives 5.
      /// </summary>
      FiveDataBits = 5,
      SixDataBits = 6,
      SevenDataBits = 7,
      EightDataBits = 8
    };

  /******************************************************************************/

  /// <summary>
  /// This enumeration is used to define the data flow control for &lt;t&gt;SerialCommunication&lt;/t&gt;.
  /// </summary>
  public enum EFlowControl
    {
      /// <summary>
      /// Numbering starts at 1, so a default (0) value of this type matches no named member.
      /// </summary>
      NoFlowControl = 1,
      RtsCtsFlowControl = 2,
      DsrDtrFlowControl = 3,
      XonXoffFlowControl = 4
    };

  /******************************************************************************/

  /// <summary>
  /// This enumeration is used to specify the function level of the KeyDetector interface. It is used to 
  /// specify different interface types during connecting the client (Cash Register) to the server (Scanner).
  /// </summary>
  public enum EKeyDetectorFunctionLevel
  {
  /// <summary>
  /// This member indicates the base function level, i.e. the interface provided 
  /// by KeyDetector 2 and earlier versions.
  /// </summary>
    FunctionLevelBase = 1,
  /// <summary>
  /// This member specifies the full function level of the interface defined by KeyDetector 3.
  /// It processes all BCR information and the response from the host computer (ACK/NAK). It
  /// is needed with systems that use a returning acknowledge.
  /// </summary>
    FunctionLevelHandleAck = 2
  };

  /******************************************************************************/

  /// <summary>
  /// This enumeration describes the (possible) status of an Epson compatible control
  /// printer attached to a parallel port (LPT) of a computer.
  /// </summary>
  [Flags]
  public enum EParallelPortStatus : int
  {
    /// <summary>
    /// This member indicates 'printer initialized'.
    /// </summary>
    Init = 1 << 0,
    /// <summary>
    /// This member indicates the 'autofeed' status.
    /// </summary>
    AutoFeed = 1 << 1,
    /// <summary>
    /// This member indicates an 'empty roll' status.
    /// </summary>
    PaperEmpty = 1 << 2,
    /// <summary>
    /// This member indicates that the printer is offline, i.e. no
    /// print job can be accomplished.
    /// </summary>
    Offline = 1 << 3,
    /// <summary>
    /// This member, when set, indicates a power-off condition of
    /// the physical printer.
    /// </summary>
    PowerOff = 1 << 4,
    /// <summary>
    /// This member indicates that no connection to the printer can
    /// be established, i.e. it is not connected to the computer.
    /// </summary>
    NotConnected = 1 << 5,
    /// <summary>
    /// This member indicates that the printer is busy and cannot accomplish
    /// any printing job at the moment.
    /// </summary>
    Busy = 1 << 6,
    /// <summary>
    /// This member indicates that the printer is selected, otherwise, the
    /// unit is offline.
    /// </summary>
    Selected = 1 << 7
  };

  /******************************************************************************/

  /// <summary>
  /// This enumeration is used to define the parity bit usage of &lt;t&gt;SerialCommunication&lt;/t&gt;.
  /// </summary>
  public enum EParity
    {
      /// <summary>
      /// NoParity is 0 and thus the default value of an uninitialised field of this type.
      /// </summary>
      NoParity = 0,
      OddParity = 1,
      EvenParity = 2,
      MarkParity = 3,
      SpaceParity = 4
    };

  /******************************************************************************/

  /// <summary>
  /// This enumeration defines shutdown modes (behaviour) of the &lt;t&gt;TorvoZoTcpCommunication&lt;/t&gt;
  /// class.
  /// </summary>
  public enum ETorvoZoTcpProtocolShutdownMode
    {
    /// <summary>
    /// This mode tells the Tcp/Ip stack (underlying .Net Framework implementation) to perform
    /// a graceful disconnect characterized by no loss of data, flushing all outstanding
    /// buffers first. An additional Receive() is thus necessary to complete the protocol
    /// shutdown. This Receive() call must expect a System.SocketException and also the result
    /// of == 0 (0 bytes read) to accomplish the shutdown. Then a call to <i>Close()</i> will
    /// finally terminate the Tcp/Ip connection.
    /// </summary>
    ShutdownModeStandard = 1,
    /// <summary>
    /// This mode tells the Tcp/Ip stack (underlying .Net Framework implementation) to disconnect as
    /// fast as possible, and this behaviour outweights any possible loss of data in transmision.
    /// An additional Receive() is thus in most cases not necessary. An eventually called Receive()
    /// call may expect a System.SocketException to be thrown. Termination of the Tcp/Ip connection 
    /// can be performed by a call to <i>Shutdown()</i> instead of calling <i>Close()</i>, but if 
    /// no data has been read after calling <i>Shutdown()</i>, a call to Close() is obligatory.
    /// </summary>
    ShutdownModeFast = 2
    };

  /******************************************************************************/

  /// <summary>
  /// This enumeration characterizes the socket options the underlying .Net Framework
  /// implementation provides to manipulate sockets.
  /// </summary>
  public enum ESocketOption
  {
    /// <summary>
    /// This member specifies that no socket option has been set or is intended to be set.
    /// </summary>
    TcpOptNone     = 0,
    /// <summary>
    /// This member specifies the TCP socket option <e>'Linger'</e>. It causes the
    /// underlying TCP/IP implementation to shutdown the communication link if data has
    /// been sent, but not yet delivered before closing the connection, for a maximum 
    /// period of 2 seconds after invoking the closing operation. The timeout is maintained
    /// within the TCP/IP stack.
    /// </summary>
    TcpOptLinger   = 1 << 0,
    /// <summary>
    /// This member signals the TCP/IP stack to send data immediately without waiting for 
    /// further data to be transmitted via the link. The purpose of setting this option is 
    /// to improve the efficiency of network traffic by reducing delivery latency.
    /// </summary>
    TcpOptNoDelay  = 1 << 1,
    /// <summary>
    /// This member enables the mechanism of TCP keep-alive when establishing a Tcp/Ip 
    /// connection. Keep-Alive messages are sent periodically to probe for dead peers, if 
    /// data exchange takes place over an extended period of time.
    /// </summary>
    TcpOptKeepAlive= 1 << 2,
    /// <summary>
    /// This member serves as a bitmask to enable all options.
    /// </summary>
    TcpOptAll      = 0x000000FF
  };

  /******************************************************************************/

  /// <summary>
  /// This enumeration defines the available stop bits when using a serial port with &lt;t&gt;SerialCommunication&lt;/t&gt;.
  /// </summary>
  public enum EStopBits
    {
      /// <summary>
      /// Values are codes rather than bit counts: TwoStopBits is 2, but OnePointFiveStopBits is 1
      /// and OneStopBit is 0, so a cast does not give the number of stop bits.
      /// </summary>
      OneStopBit = 0,
      OnePointFiveStopBits = 1,
      TwoStopBits = 2
    };

  /******************************************************************************/
}
