/*
 * Pairs an int id with a UPIs string. The id reads 0 when not set.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace Boss.Service.Model.Entities
{
    public class UPIExtensions
    {
        public int UPIExtensionId { get; set; }
        public String UPIs { get; set; }
    }
}
