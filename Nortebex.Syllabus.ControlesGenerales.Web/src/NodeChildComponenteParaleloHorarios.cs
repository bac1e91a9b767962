/*
 * Holds the data for a schedule tree node. A base class carries the leaf, expanded and icon class
 * flags. The derived node holds text fields such as DiaNombre and AulaNombre, plus a list of child
 * nodes of its own type. The constructor stores the caption as Horario and sets every other text
 * field to an empty string. Date and time fields are set only through setters, which format a
 * nullable DateTime with the current culture and give an empty string for null.
 */
using System;
using System.Collections.Generic;

namespace Nortebex.Syllabus.ControlesGenerales.Web
{
    public class NodeChildren
    {
        public bool Leaf { get; set; }
        public bool expanded { get; set; }
        public string iconCls { get; set; }

    }

    public class NodeChildComponenteParaleloHorarios : NodeChildren
    {
        public NodeChildComponenteParaleloHorarios(string treeCaptionNode)
        {
            this.Horario = treeCaptionNode;
            this.DiaNombre = "";
            this.AulaNombre = "";
            this.DocenteNombre = "";
            this.CentroUniversitarioNombre = "";
            this.FechaDesde = "";
            this.FechaHasta = "";
            this.HoraInicio = "";
            this.HoraFin = "";
            this.ParteNombre = "";
        }

        public void SetFechaDesde(Nullable<DateTime> fecha)
        {
            this.FechaDesde = getDateString(fecha);
        }

        public void SetFechahasta(Nullable<DateTime> fecha)
        {
            this.FechaHasta = getDateString(fecha);
        }

        public void SetHoraInicio(Nullable<DateTime> fecha)
        {
            this.HoraInicio = getTimeString(fecha);
        }

        public void SetHoraFin(Nullable<DateTime> fecha)
        {
            this.HoraFin = getTimeString(fecha);
        }

        /// <summary>
        /// ToShortDateString uses the current thread culture, so the same date can appear in a
        /// different order or with a different separator in each culture.
        /// </summary>
        private string getDateString(Nullable<DateTime> fecha)
        {
            if (fecha.HasValue)
            {
                return fecha.Value.ToShortDateString();
            }
            else return "";
        }

        /// <summary>
        /// "t" selects the culture's short time pattern; 14:30 shows as 2:30 PM under en-US and as
        /// 14:30 under es-ES.
        /// </summary>
        private string getTimeString(Nullable<DateTime> fecha)
        {
            if (fecha.HasValue)
            {
                System.Globalization.CultureInfo _cultureInf = System.Threading.Thread.CurrentThread.CurrentCulture;
                string hora = fecha.Value.ToString("t", _cultureInf);
                return hora;
            } else return "";

        }

        public string ParteNombre { get; set; }
        public string Horario { get; internal set; }
        public string DiaNombre { get; set; }
        public string AulaNombre { get; set; }
        public string DocenteNombre { get; set; }
        public string FechaDesde { get; internal set; }
        public string FechaHasta { get; internal set; }
        public string HoraInicio { get; internal set; }
        public string HoraFin { get; internal set; }
        public string CentroUniversitarioNombre { get; set; }

        /// <summary>
        /// Starts as an empty list, so children can be added without a null check; the setter
        /// stores whatever list it is given.
        /// </summary>
        private List<NodeChildComponenteParaleloHorarios> _children = new List<NodeChildComponenteParaleloHorarios>();
        public List<NodeChildComponenteParaleloHorarios> children
        {
            get
            {
                return this._children;
            }
            set
            {
                this._children = value;
            }
        }
    }
}
