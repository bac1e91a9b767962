using System;

namespace Nortebex.Syllabus.Framework.Dal
{
    /// <summary>
    /// Error de la base de datos, con el mensaje que se muestra al usuario.
    /// </summary>
    [Serializable]
    public class SyDataBaseException : Exception
    {
        public SyDataBaseException(string message, string messageFriend, Exception innerException)
            : base(message, innerException)
        {
            MessageFriend = messageFriend;
        }

        public string MessageFriend { get; private set; }
    }

    /// <summary>
    /// El registro fue cambiado por otra transacción.
    /// </summary>
    [Serializable]
    public class SyDataBaseConcurrencia : SyDataBaseException
    {
        public SyDataBaseConcurrencia(string message, Exception innerException)
            : base(message, "El registro fue modificado por otro usuario. Vuelva a cargar los datos e intente nuevamente.", innerException)
        {
        }
    }

    /// <summary>
    /// Valor duplicado en un índice único.
    /// </summary>
    [Serializable]
    public class SyDataBaseDupValOnIndex : SyDataBaseException
    {
        public SyDataBaseDupValOnIndex(string message, Exception innerException)
            : base(message, "Ya existe un registro con los mismos datos.", innerException)
        {
        }
    }

    /// <summary>
    /// El registro tiene registros dependientes que impiden cambiarlo o eliminarlo.
    /// </summary>
    [Serializable]
    public class SyDataBaseIntegrityReferential : SyDataBaseException
    {
        public SyDataBaseIntegrityReferential(string message, Exception innerException)
            : base(message, "El registro está siendo utilizado por otros datos.", innerException)
        {
        }
    }

    /// <summary>
    /// El registro padre al que se hace referencia no existe.
    /// </summary>
    [Serializable]
    public class SyDataBaseParentKeyNotFound : SyDataBaseException
    {
        public SyDataBaseParentKeyNotFound(string message, Exception innerException)
            : base(message, "El registro relacionado no existe.", innerException)
        {
        }
    }

    /// <summary>
    /// La cuenta ya está asignada a otro usuario.
    /// </summary>
    [Serializable]
    public class SyDataBaseCuentaDuplicadaException : SyDataBaseException
    {
        public SyDataBaseCuentaDuplicadaException(string message, Exception innerException)
            : base(message, "La cuenta ya se encuentra asignada.", innerException)
        {
        }
    }
}
