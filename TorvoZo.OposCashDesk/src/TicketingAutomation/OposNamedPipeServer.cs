/*
 * Serves ticketing automation requests over a local named pipe on a dedicated thread, one request
 * per client connection. Each message is a 4-byte length, most significant byte first, followed by
 * UTF-16 text holding JSON. The server reads it with ReadString and reads RequestType from a base
 * OposAutomationRequest. It then deserializes the concrete request, runs the matching
 * TicketingAutomationLogic call and writes the JSON result back with WriteString. After every
 * exchange the pipe instance is closed and a new one waits for the next client. Stop sets the
 * closing flag and connects a throwaway client so that a pending wait returns and the loop can
 * end.
 */
using System.IO.Pipes;
using System.Security.Principal;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Orders;
using TorvoZo.TicketingInterface;

namespace TorvoZo.OposCashDesk.TicketingAutomation
{
internal class OposNamedPipeServer
{
	/// <summary>
	/// Replaced after every exchange and after every error; the server thread and Stop both use it,
	/// and Stop closes it and sets it to null.
	/// </summary>
	private NamedPipeServerStream pipeServer = null;
	private Thread serverThread = null;
    private string _serverId = null;
    /// <summary>
    /// Set only by Stop; it tells the error handler to leave the loop instead of recreating the
    /// pipe.
    /// </summary>
    private bool connectionClosing = false;

    public OposNamedPipeServer(string serverId)
    {
        // Used as the pipe name for every server instance and for the client that Stop connects.
        _serverId = serverId;
    }

	public void Start()
	{
		// The whole serve loop runs on this thread, so Start returns at once.
		serverThread = new Thread(this.ServerThread);
		serverThread.Start();
	}

	public void ServerThread()
	{
        // maxNumberOfServerInstances is 1, so only one instance with this name may exist at a
        // time; that is why every later recreate closes the old instance first.
        pipeServer = new NamedPipeServerStream(_serverId, PipeDirection.InOut, 1);
        try
        {
            pipeServer.WaitForConnection();

            while (true)
            {
                try
                {
                    // One message per connection: the client sends a single length-prefixed
                    // request and then reads the reply.
                    string message = ReadString();
                    OposAutomationRequest request = null;
                    try
                    {
                        if (message != null)
                        {
                            // The first pass reads only the common request fields to learn
                            // RequestType. A message that cannot be parsed leaves request null,
                            // and the client gets no reply.
                            request = JsonConvert.DeserializeObject<OposAutomationRequest>(message, new JsonSerializerSettings
                            {
                                TypeNameHandling = TypeNameHandling.None
                            });
                        }
                    }
                    catch
                    {
                    }
                    if (request != null)
                    {
                        // RequestType is compared with Type.ToString, which is the
                        // namespace-qualified type name. Availability checks carry no payload, so
                        // the base object is enough here.
                        if (request.RequestType == typeof(CheckAvailabilityRequest).ToString())
                        {
                            TicketingAutomationLogic ticketingAutomationLogic =
                                    new TicketingAutomationLogic();
                            CheckAvailabilityResponse response = new CheckAvailabilityResponse(
                                    ticketingAutomationLogic.CheckAvailability());
                            string responseMessage = JsonConvert.SerializeObject(response,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.Auto,
                                        NullValueHandling = NullValueHandling.Ignore
                                    });
                            WriteString(responseMessage);

                        }
                        else if (request.RequestType == typeof(GetPriceListsRequest).ToString())
                        {
                            // A second pass over the same text, now as the concrete type, fills in
                            // the payload fields the logic call needs.
                            var getPriceListRequest = JsonConvert.DeserializeObject<GetPriceListsRequest>(message,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.All
                                    });
                            TicketingAutomationLogic ticketingAutomationLogic =
                                    new TicketingAutomationLogic();
                            GetPriceListsResponse response = new GetPriceListsResponse(
                                    ticketingAutomationLogic.GetPriceLists(
                                            getPriceListRequest.PriceListOptions));
                            // Auto writes $type only where a runtime type differs from the
                            // declared one, so the client can rebuild derived types; null members
                            // are left out.
                            string responseMessage = JsonConvert.SerializeObject(response,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.Auto,
                                        NullValueHandling = NullValueHandling.Ignore
                                    });
                            WriteString(responseMessage);
                        }
                        else if (request.RequestType == typeof(ProduceOrderRequest).ToString())
                        {
                            var produceOrderRequest = JsonConvert.DeserializeObject<ProduceOrderRequest>(message,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.All
                                    });
                            TicketingAutomationLogic ticketingAutomationLogic =
                                    new TicketingAutomationLogic();
                            ProduceOrderResponse response = new ProduceOrderResponse(ticketingAutomationLogic.ProduceOrder(
                                    produceOrderRequest.TicketProductionOrder,
                                    produceOrderRequest.TicketHandlingSettings,
                                    produceOrderRequest.ProductionTime));

                            // Indented output changes only whitespace; the length prefix counts
                            // the formatted bytes as they are.
                            string responseMessage = JsonConvert.SerializeObject(response,
                                    Formatting.Indented,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.Auto,
                                        NullValueHandling = NullValueHandling.Ignore
                                    });
                            WriteString(responseMessage);
                        }
                        else if (request.RequestType ==
                                typeof(ProduceShoppingBasketRequest).ToString())
                        {
                            var produceOrderRequest = JsonConvert.DeserializeObject<ProduceShoppingBasketRequest>(message,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.All
                                    });
                            TicketingAutomationLogic ticketingAutomationLogic =
                                    new TicketingAutomationLogic();
                            // The ProduceShoppingBasket result is serialized as returned, without
                            // the response wrapper the other branches use.
                            var response =
                                    ticketingAutomationLogic.ProduceShoppingBasket(
                                            produceOrderRequest.TicketHandlingSettings,
                                            produceOrderRequest.ProductionTime);

                            string responseMessage = JsonConvert.SerializeObject(response,
                                    Formatting.Indented,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.Auto,
                                        NullValueHandling = NullValueHandling.Ignore
                                    });
                            WriteString(responseMessage);
                        }
                        else if (request.RequestType == typeof(CancelOrderRequest).ToString())
                        {
                            var cancelOrderRequest = JsonConvert.DeserializeObject<CancelOrderRequest>(message,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.All
                                    });
                            TicketingAutomationLogic ticketingAutomationLogic =
                                    new TicketingAutomationLogic();
                            CancelOrderResponse response = new CancelOrderResponse(ticketingAutomationLogic.CancelOrder(
                                    cancelOrderRequest.TicketCancelationOrder,
                                    cancelOrderRequest.TicketHandlingSettings,
                                    cancelOrderRequest.CancelationTime));

                            string responseMessage = JsonConvert.SerializeObject(response,
                                    Formatting.Indented,
                                    new JsonSerializerSettings
                                    {
                                        TypeNameHandling = TypeNameHandling.Auto,
                                        NullValueHandling = NullValueHandling.Ignore
                                    });

                            WriteString(responseMessage);
                        }
                    }
                    // Also reached for unknown request types and unreadable messages, where the
                    // client gets a closed pipe and no reply. Close must come before the
                    // constructor because only one instance of this name may exist.
                    pipeServer.Close();
                    pipeServer = new NamedPipeServerStream(_serverId, PipeDirection.InOut, 1);
                    pipeServer.WaitForConnection();
                }
                catch (System.Exception e)
                {
                    try
                    {
                        // Every failure in reading, handling or writing lands here, including
                        // ReadString on a client that went away. The trace call is wrapped so that
                        // tracing cannot break the loop.
                        Trace.WriteException("OposNamedPipeServer.ServerThread: ", e,
                                "Cashdesk",
                                "OPOS");
                    }
                    catch
                    {
                        // Ignore any exception
                    }
                    try
                    {
                        // While running, the server recovers by discarding the broken instance and
                        // waiting for the next client. Once Stop has set the flag, the failure is
                        // taken as the shutdown signal and the thread ends.
                        if (!connectionClosing)
                        {
                            try
                            {
                                pipeServer.Close();
                            }
                            catch
                            {
                                // Ignore any exception
                            }
                            pipeServer = new NamedPipeServerStream(_serverId, PipeDirection.InOut,
                                    1);
                            pipeServer.WaitForConnection();
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch
                    {
                        // Ignore any exception
                    }
                }
            }
        }
        catch (ThreadInterruptedException)
        {
            // Stop before any client came: the first wait ends the thread as the later ones do.
        }
	}

    /// <summary>
    /// Frames a reply: the UTF-16 little-endian byte count as four bytes, high byte first, then the
    /// bytes, then a flush. For "OK" the payload is 4 bytes, so it sends 0,0,0,4 and then those 4
    /// bytes, and returns 8, which counts the prefix.
    /// </summary>
    public int WriteString(string message)
    {
        var encoding = new UnicodeEncoding();
        byte[] wireMsg = encoding.GetBytes(message);
        int length = wireMsg.Length;

        // Write message-size information
        pipeServer.WriteByte((byte)(length >> 24 & 0xFF));
        pipeServer.WriteByte((byte)(length >> 16 & 0xFF));
        pipeServer.WriteByte((byte)(length >> 8 & 0xFF));
        pipeServer.WriteByte((byte)(length & 0xFF));

        // Write message itself.
        pipeServer.Write(wireMsg, 0, length);
        pipeServer.Flush();

        return (wireMsg.Length + 4);
    }

    /// <summary>
    /// Reverses the WriteString framing. The bytes 0,0,1,44 give 256 + 44 = 300. It then reads
    /// until 300 bytes have arrived and decodes them as UTF-16.
    /// </summary>
    public string ReadString()
    {
        int length = 0;
        var encoding = new UnicodeEncoding();

        if (pipeServer != null)
        {
            length = pipeServer.ReadByte() * 256 * 256 * 256;
            length += pipeServer.ReadByte() * 256 * 256;
            length += pipeServer.ReadByte() * 256;
            // ReadByte returns -1 at end of stream, which makes length negative and the array
            // allocation throw; the server loop handles that in its catch block.
            length += pipeServer.ReadByte();

            byte[] inBuffer = new byte[length];
            int totalRead = 0;
            while (totalRead < length)
            {
                int read = pipeServer.Read(inBuffer, totalRead, length - totalRead);
                // Read returns 0 when the client closed mid-message. The loop then stops, and the
                // unfilled tail of the buffer stays zero and decodes as NUL characters.
                if (read <= 0)
                {
                    break;
                }
                totalRead += read;
            }

            return encoding.GetString(inBuffer);
        }
        else
        {
            // Null is returned only before the pipe exists or after Stop has cleared it.
            return null;
        }
    }

    /// <summary>
    /// The flag must be set before anything wakes the server thread, so that its error handler
    /// breaks instead of recreating the pipe.
    /// </summary>
    public void Stop()
    {
        connectionClosing = true;
        if ((serverThread != null) && (serverThread.IsAlive))
        {
            serverThread.Interrupt();
            serverThread = null;
        }
        // Connect to the pipe or wait until the pipe is available.
        var namedPipeClient = new NamedPipeClientStream(
                ".", _serverId, PipeDirection.InOut, PipeOptions.None,
                TokenImpersonationLevel.Impersonation);
        // Connect has no timeout and waits until a server instance is listening; the connection
        // releases a blocked WaitForConnection.
        namedPipeClient.Connect();
        namedPipeClient.Close();

        // Closing the instance makes the next read or write on the server thread fail, and with
        // connectionClosing set that ends its loop.
        pipeServer.Close();
        pipeServer = null;
    }
}
}
