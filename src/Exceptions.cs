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
