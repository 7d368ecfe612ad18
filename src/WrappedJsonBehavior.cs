using System;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;

namespace Boss.Service
{
    /// <summary>
    /// WebHttpBehavior whose request formatter reads a wrapped JSON body of several parameters in
    /// one pass, binding each member of the root object to the parameter of that name.
    /// </summary>
    public class WrappedJsonBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            IDispatchMessageFormatter inner = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            MessagePartDescriptionCollection parts = operationDescription.Messages[0].Body.Parts;
            return parts.Count > 1 ? new WrappedJsonFormatter(parts, inner) : inner;
        }

        private class WrappedJsonFormatter : IDispatchMessageFormatter
        {
            private readonly MessagePartDescriptionCollection parts;
            private readonly IDispatchMessageFormatter inner;

            public WrappedJsonFormatter(MessagePartDescriptionCollection parts, IDispatchMessageFormatter inner)
            {
                this.parts = parts;
                this.inner = inner;
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                if (message.IsEmpty)
                {
                    inner.DeserializeRequest(message, parameters);
                    return;
                }
                foreach (MessagePartDescription part in parts)
                {
                    parameters[part.Index] = part.Type.IsValueType ? Activator.CreateInstance(part.Type) : null;
                }
                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                reader.ReadStartElement("root");
                while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }
                    MessagePartDescription part = parts.FirstOrDefault(p => p.Name == reader.LocalName);
                    if (part == null)
                    {
                        reader.Skip();
                        continue;
                    }
                    parameters[part.Index] = new DataContractJsonSerializer(part.Type, part.Name).ReadObject(reader);
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return inner.SerializeReply(messageVersion, parameters, result);
            }
        }
    }
}
