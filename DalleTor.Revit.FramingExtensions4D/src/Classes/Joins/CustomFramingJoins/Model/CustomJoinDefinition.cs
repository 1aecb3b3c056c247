/*
 * Holds a connection's member list; PlaceMember takes its first item's type.
 */
using System.Collections.Generic;

namespace DalleTor.Revit.FramingExtensions4D.Classes.Joins.CustomFramingJoins.Model
{
    public class CustomJoinDefinition
    {
        public List<CustomJoinItemWithType> Items { get; set; } = new List<CustomJoinItemWithType>();
    }
}
