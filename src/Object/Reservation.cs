using System;
using System.Collections.Generic;

namespace Retail.Object
{
    /// <summary>
    /// Reservation Value Object
    /// </summary>
    public class Reservation
    {
        public Appointment SelectedAppointment { get; set; }
        public string enReserveType { get; set; }
    }
}
