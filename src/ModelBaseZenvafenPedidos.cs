/*
 * Common base for request and response models, providing JSON and XML conversion and a list of
 * service errors. ToJson and ToXml serialize the runtime object. FromJson, FromJsonResponse and
 * FromXml are the static entry points Api uses to turn response bodies into typed objects.
 * BaseResponse adds request and response text fields and turns a non-empty erros list into an
 * exception.
 */
namespace ApiZenvafenPedido
{
    using ApiZenvafenPedido.Models;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using Newtonsoft.Json.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml;
    using System.Xml.Linq;

    [Serializable]
    public class ModelBaseZenvafenPedidos
    {
        public Guid Token { get; set; }
        public string MacAddress { get; set; }
        public string HostName { get; set; }
        /// <summary>
        /// Starts as an empty list, so hasError returns false on a new object.
        /// </summary>
        public List<BaseResponseError> erros { get; set; }

        public ModelBaseZenvafenPedidos()
        {
            Token = Guid.Empty;
            MacAddress = string.Empty;
            HostName = string.Empty;
            erros = new List<BaseResponseError>();
        }

        /// <summary>
        /// Produces indented camel-case JSON, omits null properties, and writes a $type field when
        /// a value's runtime type differs from its declared type. Any serialization failure is
        /// wrapped in ApiInvalidException.
        /// </summary>
        public string ToJson()
        {
            JsonSerializerSettings serializer = new JsonSerializerSettings();
            serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
            serializer.NullValueHandling = NullValueHandling.Ignore;
            serializer.TypeNameHandling = TypeNameHandling.Auto;
            serializer.ContractResolver = new CamelCasePropertyNamesContractResolver();

            try
            {
                return JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented, serializer);
            }
            catch (Exception e)
            {
                throw new ApiInvalidException(this, e);
            }
        }

        /// <summary>
        /// Type-name handling is off, so a $type field in the input cannot choose the created type.
        /// Unknown members are ignored instead of raising an error, and other errors propagate
        /// unchanged.
        /// </summary>
        public static T FromJson<T>(string jsonObject)
        {
            try
            {
                JsonSerializerSettings serializer = new JsonSerializerSettings();
                serializer.TypeNameHandling = TypeNameHandling.None;
                serializer.ContractResolver = new CamelCasePropertyNamesContractResolver();
                serializer.Formatting = Newtonsoft.Json.Formatting.Indented;
                serializer.NullValueHandling = NullValueHandling.Ignore;
                serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
                serializer.DefaultValueHandling = DefaultValueHandling.Ignore;
                return JsonConvert.DeserializeObject<T>(jsonObject, serializer);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Same settings as FromJson, but the input must be a JSON array, which is returned as a
        /// List of T.
        /// </summary>
        public static List<T> FromJsonResponse<T>(String jsonObject)
        {
            try
            {
                JsonSerializerSettings serializer = new JsonSerializerSettings();
                serializer.TypeNameHandling = TypeNameHandling.None;
                serializer.ContractResolver = new CamelCasePropertyNamesContractResolver();
                serializer.Formatting = Newtonsoft.Json.Formatting.None;
                serializer.NullValueHandling = NullValueHandling.Ignore;
                serializer.MissingMemberHandling = MissingMemberHandling.Ignore;
                serializer.DefaultValueHandling = DefaultValueHandling.Ignore;
                return JsonConvert.DeserializeObject<List<T>>(jsonObject, serializer);

            }
            catch (Exception e)
            {
                throw;
            }
        }

        public bool hasError()
        {
            return erros.Any();
        }

        public string ToXml()
        {
            // Uses the runtime type, so a subclass is written with its own XmlRoot and its extra
            // members.
            var serializer = new System.Xml.Serialization.XmlSerializer(this.GetType());

            using (var writer = new System.IO.StringWriter(new System.Text.StringBuilder()))
            {
                serializer.Serialize(writer, this);

                return writer.ToString();
            }
        }

        /// <summary>
        /// The text is parsed into an XDocument first, so malformed XML throws XmlException before
        /// deserialization starts. The root element must match T's XmlRoot or type name.
        /// </summary>
        public static T FromXml<T>(String xmlObject)
        {
            XDocument document = XDocument.Parse(xmlObject);
            document.Declaration = null; // Remove <?xml version="1.0" encoding="utf-8"?>
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

            using (var reader = document.CreateReader())
            {
                return (T)serializer.Deserialize(reader);
            }
        }
    }

    [Serializable]
    public class BaseResponse : ModelBaseZenvafenPedidos
    {
        public string HttpRequest { get; set; }
        public string JsonResponse { get; set; }
        public string Error { get; set; }

        public BaseResponse()
        {
            HttpRequest = string.Empty;
            JsonResponse = string.Empty;
            Error = string.Empty;
        }

        /// <summary>
        /// Does nothing when erros is empty. Otherwise it builds one numbered block per error with
        /// its mensagem and campo, appends the given response text to every block, and throws a
        /// plain Exception. Two errors produce blocks numbered 1 and 2, each ending with the same
        /// response.
        /// </summary>
        public void validResponse(string response)
        {
            string mensageError = string.Empty;
            if (hasError())
            {
                int i = 1;

                foreach (var erro in erros)
                {
                    mensageError += String.Format("{0} Erro: {1}:{2} Mensagem: {3} {4} Campo: {5}. {6} {7}", Environment.NewLine, i,
                        Environment.NewLine, erro.mensagem, Environment.NewLine, erro.campo, Environment.NewLine,
                        response);

                    i++;
                }

                throw new Exception(mensageError);
            }
        }
    }

    #region Converter
    /// <summary>
    /// Writes DateTime values as date-only text but reads only the full pattern yyyy-MM-dd
    /// HH:mm:ss, so a string without the time part makes ParseExact throw FormatException.
    /// </summary>
    public class DateTimeJsonConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, Object value, JsonSerializer serializer)
        {
            if (value is DateTime date)
            {
                writer.WriteValue(string.Format("{0:yyyy-MM-dd}", date));
            }
            else
            {
                throw new Exception("Expected date object value.");
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var valor = (string)reader.Value;
            return DateTime.ParseExact(valor, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns true for every type, so the converter handles whatever member or setting it is
        /// attached to.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }
    }

    #endregion
    /// <summary>
    /// Shape of the JSON error body. Its key contains a space, so the JsonProperty name is needed
    /// for the value to bind.
    /// </summary>
    public class ErrorResponse
    {
        [JsonProperty(PropertyName = "Error Message")]
        public string ErrorMessage { get; set; }

        public ErrorResponse()
        {
        }
    }
}
