using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Text;
using Newtonsoft.Json;
using TorvoZo.TicketingInterface;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// The cash desk's ticketing logic, reached over its automation named pipe. Each call is one connection:
    /// the request is written (4-byte length, high byte first, then the UTF-16 JSON text with type names) and
    /// the cash desk's answer is read in the same form, as the cash desk's OposNamedPipeServer expects.
    /// </summary>
    internal class OposNamedPipeClient : ITicketing
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="serverId">The name of the cash desk's pipe.</param>
        /// <param name="connectTimeout">The time in milliseconds to wait for the cash desk's pipe.</param>
        public OposNamedPipeClient(string serverId, int connectTimeout)
        {
            _serverId = serverId;
            _connectTimeout = connectTimeout;
        }

        #endregion

        #region ITicketing

        /// <summary>
        /// Get application infos.
        /// </summary>
        /// <returns>Application info.</returns>
        public ApplicationInfo CheckAvailability()
        {
            return Receive<CheckAvailabilityResponse>(Send(new CheckAvailabilityRequest())).ApplicationInfo;
        }

        /// <summary>
        /// Gets the price lists.
        /// </summary>
        /// <param name="options">Options for how to read price lists</param>
        /// <returns>A list of PriceList objects for further use.</returns>
        public IList<PriceList> GetPriceLists(PriceListOptions options)
        {
            return Receive<GetPriceListsResponse>(Send(new GetPriceListsRequest(options))).PriceLists;
        }

        /// <summary>
        /// Process the order.
        /// </summary>
        public TicketProductionResult ProduceOrder(TicketProductionOrder order, TicketHandlingSettings settings, DateTime productionTime)
        {
            return Receive<ProduceOrderResponse>(Send(new ProduceOrderRequest(order, settings, productionTime))).TicketProductionResult;
        }

        /// <summary>
        /// Process the cancelation order.
        /// </summary>
        public TicketCancelationResult CancelOrder(TicketCancelationOrder order, TicketHandlingSettings settings, DateTime cancelationTime)
        {
            return Receive<CancelOrderResponse>(Send(new CancelOrderRequest(order, settings, cancelationTime))).TicketCancelationResult;
        }

        /// <summary>
        /// Process the shopping basket.
        /// </summary>
        public TicketHandlingOrderAndResult ProduceShoppingBasket(TicketHandlingSettings settings, DateTime productionTime)
        {
            // The cash desk answers this request with the order and result itself, not wrapped in a response.
            return Receive<TicketHandlingOrderAndResult>(Send(new ProduceShoppingBasketRequest(settings, productionTime)));
        }

        #endregion

        #region Private members

        private string _serverId;
        private int _connectTimeout;

        private string Send(OposAutomationRequest request)
        {
            string message = JsonConvert.SerializeObject(request, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            });

            for (int attempt = 1; ; attempt++)
            {
                try
                {
                    using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", _serverId, PipeDirection.InOut))
                    {
                        pipeClient.Connect(_connectTimeout);
                        WriteString(pipeClient, message);
                        return ReadString(pipeClient);
                    }
                }
                catch (IOException ex) when (!(ex is EndOfStreamException) && attempt < 3)
                {
                    // Where the pipe is a socket (Mono), a connection made while the cash desk opens its next pipe
                    // instance is reset unread; a Windows pipe client waits for that instance instead.
                    System.Threading.Thread.Sleep(100);
                }
            }
        }

        private static T Receive<T>(string message)
        {
            return JsonConvert.DeserializeObject<T>(message, new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto
            });
        }

        private static void WriteString(Stream pipe, string message)
        {
            byte[] wireMsg = new UnicodeEncoding().GetBytes(message);
            int length = wireMsg.Length;

            // Write message-size information, then the message itself.
            pipe.WriteByte((byte)(length >> 24 & 0xFF));
            pipe.WriteByte((byte)(length >> 16 & 0xFF));
            pipe.WriteByte((byte)(length >> 8 & 0xFF));
            pipe.WriteByte((byte)(length & 0xFF));
            pipe.Write(wireMsg, 0, length);
            pipe.Flush();
        }

        private static string ReadString(Stream pipe)
        {
            int length = 0;
            for (int i = 0; i < 4; i++)
            {
                int b = pipe.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException("The cash desk closed the pipe without an answer.");
                length = length * 256 + b;
            }

            byte[] inBuffer = new byte[length];
            int totalRead = 0;
            while (totalRead < length)
            {
                int read = pipe.Read(inBuffer, totalRead, length - totalRead);
                if (read <= 0)
                    throw new EndOfStreamException("The cash desk's answer is incomplete.");
                totalRead += read;
            }
            return new UnicodeEncoding().GetString(inBuffer);
        }

        #endregion
    }
}
