/*
 * Exceptions raised by the request layer. ApiRequestException covers failed HTTP calls and may
 * carry the status code. ApiInvalidException covers a model that fails to serialize and names the
 * model's runtime type.
 */
namespace ApiZenvafenPedido
{
    using System;

    public class ApiException : Exception
    {
        public ApiException()
        {
        }

        public ApiException(string message)
            : base(message)
        {
        }

        public ApiException(string message, Exception e)
            : base(message, e)
        {
        }
    }

    public class ApiRequestException : ApiException
    {
        /// <summary>
        /// Set only by the (int, ErrorResponse) constructor; the message-only constructor leaves it
        /// at 0.
        /// </summary>
        public int StatusCode { get; private set; }

        /// <summary>
        /// error must not be null, since its ErrorMessage is read while the base constructor is
        /// being called.
        /// </summary>
        public ApiRequestException(int statusCode, ErrorResponse error)
            : base(error.ErrorMessage)
        {
            StatusCode = statusCode;
        }

        public ApiRequestException(string message)
            : base(message)
        {
        }
    }

    public class ApiInvalidException : ApiException
    {
        public ApiInvalidException(ModelBaseZenvafenPedidos entity)
            : base(entity.GetType().Name + " inválido.")
        {
        }

        public ApiInvalidException(ModelBaseZenvafenPedidos entity, Exception e)
            : base(entity.GetType().Name + " inválido.", e)
        {
        }
    }
}
