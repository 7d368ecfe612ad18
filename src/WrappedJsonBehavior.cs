/*
 * Lets the WCF web host take JSON request bodies whose top-level members are named after an
 * operation's parameters. WrappedJsonBehavior swaps in WrappedJsonFormatter for every operation
 * that has body parameters and is not a GET, and it keeps the stock formatter for replies.
 * EmptyBodyEncodingBindingElement wraps the binding's own encoder and delegates everything to it,
 * except that a request of zero bytes becomes an empty message. The formatter recognizes that
 * empty message and leaves every parameter at its default.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Xml;

namespace Boss.Service
{
    /// <summary>
    /// WebHttpBehavior whose request formatter reads the wrapped JSON body of an operation with
    /// parameters in one pass, binding each member of the root object to the parameter of that name;
    /// a parameter the body lacks, or every one of an empty body, takes its default.
    /// </summary>
    public class WrappedJsonBehavior : WebHttpBehavior
    {
        protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
        {
            IDispatchMessageFormatter inner = base.GetRequestDispatchFormatter(operationDescription, endpoint);
            // The first message of an operation is its request, and its body parts are the
            // parameters to bind.
            MessagePartDescriptionCollection parts = operationDescription.Messages[0].Body.Parts;
            // A GET has no body; its parameters (GetFile's recno) are in its address.
            bool get = operationDescription.Behaviors.Find<WebInvokeAttribute>()?.Method == "GET";
            return parts.Count > 0 && !get ? new WrappedJsonFormatter(parts, inner) : inner;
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
                foreach (MessagePartDescription part in parts)
                {
                    // Every parameter is reset to its type's default first, value types through a
                    // new instance, so members missing from the body still have a value.
                    parameters[part.Index] = part.Type.IsValueType ? Activator.CreateInstance(part.Type) : null;
                }
                if (message.IsEmpty)
                {
                    return;
                }
                XmlDictionaryReader reader = message.GetReaderAtBodyContents();
                // The JSON reader exposes the top-level JSON value as an element named "root"; a
                // body that does not map to that element throws here.
                reader.ReadStartElement("root");
                while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF)
                {
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        reader.Read();
                        continue;
                    }
                    // Member names must match parameter names exactly, case included, and unknown
                    // members are skipped whole.
                    MessagePartDescription part = parts.FirstOrDefault(p => p.Name == reader.LocalName);
                    if (part == null)
                    {
                        reader.Skip();
                        continue;
                    }
                    // The serializer is rooted at the member's own name, so it reads that element
                    // and moves the reader past it; a repeated member overwrites the earlier
                    // value.
                    parameters[part.Index] = new DataContractJsonSerializer(part.Type, part.Name).ReadObject(reader);
                }
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return inner.SerializeReply(messageVersion, parameters, result);
            }
        }
    }

    /// <summary>
    /// The binding's message encoding, save that a request body of no bytes is read as an empty
    /// message rather than handed to the web encoder, which throws on it in Mono's listener loop.
    /// </summary>
    public class EmptyBodyEncodingBindingElement : MessageEncodingBindingElement
    {
        private readonly MessageEncodingBindingElement inner;

        public EmptyBodyEncodingBindingElement(MessageEncodingBindingElement inner)
        {
            this.inner = inner;
        }

        public override MessageVersion MessageVersion
        {
            get { return inner.MessageVersion; }
            set { inner.MessageVersion = value; }
        }

        public override BindingElement Clone()
        {
            // The inner element is cloned as well, so the copies do not share encoder settings.
            return new EmptyBodyEncodingBindingElement((MessageEncodingBindingElement)inner.Clone());
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new EncoderFactory(new EmptyBodyEncoder(inner.CreateMessageEncoderFactory().Encoder));
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return inner.GetProperty<T>(context);
        }

        private class EncoderFactory : MessageEncoderFactory
        {
            private readonly MessageEncoder encoder;

            public EncoderFactory(MessageEncoder encoder)
            {
                this.encoder = encoder;
            }

            public override MessageEncoder Encoder
            {
                get { return encoder; }
            }

            public override MessageVersion MessageVersion
            {
                get { return encoder.MessageVersion; }
            }
        }

        private class EmptyBodyEncoder : MessageEncoder
        {
            private readonly MessageEncoder inner;

            public EmptyBodyEncoder(MessageEncoder inner)
            {
                this.inner = inner;
            }

            public override string ContentType
            {
                get { return inner.ContentType; }
            }

            public override string MediaType
            {
                get { return inner.MediaType; }
            }

            public override MessageVersion MessageVersion
            {
                get { return inner.MessageVersion; }
            }

            public override bool IsContentTypeSupported(string contentType)
            {
                // A request with no Content-Type header is accepted, so a bodiless call reaches
                // ReadMessage instead of being rejected.
                return contentType == null || inner.IsContentTypeSupported(contentType);
            }

            public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
            {
                // An empty buffer becomes a body-less message with no action in the encoder's
                // version, which WrappedJsonFormatter treats as all defaults; otherwise the inner
                // encoder decodes it, using its own content type when the request gave none.
                return buffer.Count == 0 ? Message.CreateMessage(MessageVersion, (string)null) : inner.ReadMessage(buffer, bufferManager, contentType ?? ContentType);
            }

            public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
            {
                // The whole stream is copied into memory so its length is known before deciding,
                // and the position is reset so the inner encoder reads from the start.
                var body = new MemoryStream();
                stream.CopyTo(body);
                body.Position = 0;
                return body.Length == 0 ? Message.CreateMessage(MessageVersion, (string)null) : inner.ReadMessage(body, maxSizeOfHeaders, contentType ?? ContentType);
            }

            public override void WriteMessage(Message message, Stream stream)
            {
                inner.WriteMessage(message, stream);
            }

            public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
            {
                return inner.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
            }
        }
    }
}
