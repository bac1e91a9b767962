namespace Nortebex.Syllabus.Infraestructure.DalAdo.Dao
{
    /// <summary>
    /// DAO de una entidad de negocio, registrado en el contenedor con el nombre de la entidad
    /// (el nombre de la clase sin "Dao"); las operaciones las expone IInternalGenericDao a las
    /// fábricas de objetos.
    /// </summary>
    public interface IGenericDao
    {
    }
}
