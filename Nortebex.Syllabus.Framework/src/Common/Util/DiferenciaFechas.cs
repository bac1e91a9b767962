/*
 * Computes the calendar gap between two dates as years, months and days, using only their Year,
 * Month and Day parts, whichever order they are passed in. The constructor does all the work by
 * borrowing, as in column subtraction: days borrow a month's length and months borrow twelve. The
 * properties and ToString only read the results.
 */
using System;

namespace Nortebex.Syllabus.Framework.Common.Util
{
    public class DiferenciaFechas
    {
        private DateTime fromDate;
        private DateTime toDate;
        private int year;
        private int month;
        private int day;
        /// <summary>
        /// Day counts indexed by month minus one; February's -1 is replaced with 28 or 29 according
        /// to fromDate's year.
        /// </summary>
        private int[] monthDay = { 31, -1/*'-1' for leap year*/, 31,30,31,30,31,31,30,31,30,31 };
        public DiferenciaFechas(DateTime fechaUno, DateTime fechaDos)
        {
            if (fechaUno > fechaDos)
            {
                this.fromDate = fechaDos;
                this.toDate = fechaUno;
            }
            else
            {
                this.fromDate = fechaUno;
                this.toDate = fechaDos;
            }
            int additionalDays = 0;
            // Example: 2021-02-20 to 2021-03-05 borrows February's 28 days, giving 5+28-20 = 13
            // days, then 3-(2+1) = 0 months and 0 years.
            if (this.fromDate.Day > this.toDate.Day)
            {
                additionalDays = this.monthDay[this.fromDate.Month-1]; 
            }
            if (additionalDays == -1)
            {
                if (DateTime.IsLeapYear(this.fromDate.Year))
                    additionalDays = 29;
                else
                    additionalDays = 28;
            }

            if (additionalDays != 0)
            {
                this.day = this.toDate.Day + additionalDays - this.fromDate.Day;
                additionalDays = 1;
            }
            else
            {
                this.day = this.toDate.Day - this.fromDate.Day;
            }
            // additionalDays now holds the day borrow, and after this step it holds the month
            // borrow that is taken from the years.
            if (this.fromDate.Month + additionalDays > this.toDate.Month)
            {
                this.month = this.toDate.Month + 12 - (this.fromDate.Month + additionalDays);
                additionalDays = 1;
            }
            else
            {
                this.month = this.toDate.Month - (this.fromDate.Month + additionalDays);
                additionalDays = 0;
            }
            this.year = this.toDate.Year - (this.fromDate.Year + additionalDays);
        }
        public override string ToString()
        {
            String result = year + " Year(s), " + month + " month(s), " + day +" day(s)";           
            return result;
        }
        public int Years
        {
            get { return year; }
        }
        public int Months
        {
            get { return month; }
        }
        public int Days
        {
            get { return day; }
        }
    }
}
