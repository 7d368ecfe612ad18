using System;
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;

namespace Boss.Service
{
    /// <summary>
    /// Does the web host's part: hosts NSEBossServices at ServiceUrl with one WebHttpBinding
    /// endpoint for IBossService (its encoding reading an empty body as an empty message).
    /// </summary>
    public static class Program
    {
        public static ServiceHost CreateHost(string address)
        {
            var host = new ServiceHost(typeof(NSEBossServices), new Uri(address));
            var binding = new CustomBinding(new WebHttpBinding());
            int encoding = binding.Elements.IndexOf(binding.Elements.Find<MessageEncodingBindingElement>());
            binding.Elements[encoding] = new EmptyBodyEncodingBindingElement((MessageEncodingBindingElement)binding.Elements[encoding]);
            ServiceEndpoint endpoint = host.AddServiceEndpoint(typeof(IBossService), binding, "");
            endpoint.Behaviors.Add(new WrappedJsonBehavior());
            host.Open();
            return host;
        }

        public static void Main()
        {
            string address = ConfigurationManager.AppSettings["ServiceUrl"];
            string ipoAddress = ConfigurationManager.AppSettings["IPOServiceUrl"];
            // Mono's HTTP host answers one request at a time per address, so IPOServiceUrl, whose
            // operations SaveIPOsCurrent reads while it runs, is served at an address of its own.
            using (CreateHost(address))
            using (ipoAddress != address ? CreateHost(ipoAddress) : null)
            {
                Console.WriteLine("Back end listening at " + address);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
