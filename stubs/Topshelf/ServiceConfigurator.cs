// Stand-in for Topshelf: how the host builds, starts and stops a service of type T.
using System;

namespace Topshelf
{
    internal interface IServicioConsola
    {
        string Nombre { get; }

        void Construir();

        void Iniciar();

        void Detener();
    }

    public class ServiceConfigurator<T> : IServicioConsola
    {
        private string nombre = typeof(T).Name;
        private Func<string, T> constructor;
        private Action<T> alIniciar;
        private Action<T> alDetener;
        private T servicio;

        public void SetServiceName(string name)
        {
            nombre = name;
        }

        public void ConstructUsing(Func<string, T> factory)
        {
            constructor = factory;
        }

        public void WhenStarted(Action<T> start)
        {
            alIniciar = start;
        }

        public void WhenStopped(Action<T> stop)
        {
            alDetener = stop;
        }

        string IServicioConsola.Nombre
        {
            get { return nombre; }
        }

        void IServicioConsola.Construir()
        {
            servicio = constructor(nombre);
        }

        void IServicioConsola.Iniciar()
        {
            alIniciar(servicio);
        }

        void IServicioConsola.Detener()
        {
            alDetener(servicio);
        }
    }
}
