/*
 * Annotation between two Locations, identified by a Guid.
 */
using System;

namespace Client.Readers.Portable.Models
{
    public class Annotation
    {
        /// <summary>
        /// Takes to before from, the reverse of the property order, so swapped arguments silently
        /// swap From and To.
        /// </summary>
        public Annotation(Location to, Location from, Guid id)
        {
            Id = id;
            From = from;
            To = to;
        }

        public Guid Id { get; private set; }
        public Location From { get; private set; }
        public Location To { get; private set; }
    }
}
