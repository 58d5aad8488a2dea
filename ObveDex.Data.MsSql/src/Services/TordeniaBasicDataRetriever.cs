/*
 * Looks up entity sets on a SQL Server context by the name of a DbSet property and filters their
 * rows by reflection. The one-argument Retrieve opens a context on the template connection string
 * from DbConnStringService and returns the named set, or null. The other overloads build on it:
 * they take the element type from the first row, then filter by the string form of a property or
 * by Id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using ObveDex.Data.EfCore;
using System.Reflection;
using ObveDex.Data.MsSql.Properties;
using Microsoft.Data.SqlClient;

namespace ObveDex.Data.MsSql.Services
{
    public class TordeniaBasicDataRetriever : IDataRetriever
    {
        public IEnumerable<object> Retrieve (string id)
        {
            try
            {
                // The template builder points at the local SQLEXPRESS instance, not at the stored
                // current connection.
                SqlConnectionStringBuilder tmp = DbConnStringService.GetDefaultConnStringBuilder();

                TordeniaDbContext ctx = new MsSqlDbContext(tmp.ConnectionString);

                if (ctx == null)
                    ctx = new MsSqlDbContext(MsSqlConnectionSettings.Default.DefaultConnectionString);

                if (ctx != null)
                {
                    // The name match is exact and case-sensitive; when no property matches, First
                    // throws InvalidOperationException, which is caught below, and the method
                    // returns null.
                    PropertyInfo setProp = ctx.GetType ().GetProperties ().First (c => c.Name == id);
                    // Only DbSet<> properties are returned; any other matching property also leads
                    // to null.
                    if (setProp != null && setProp.PropertyType.IsGenericType && setProp.PropertyType.GetGenericTypeDefinition () == typeof (DbSet<>))
                        return (IEnumerable<object>) setProp.GetValue (ctx);
                }
            }
            catch (InvalidOperationException) { }
            return null;
        }

        public IEnumerable<object> Retrieve (string table, string property, string id)
        {
            IEnumerable<object> potenialSetForTable = Retrieve (table);

            if (potenialSetForTable == null)
                throw new Exception ("ERROR: Table Does not Exist!");

            // The type comes from the first row, so an empty set throws
            // ArgumentOutOfRangeException here; ToList also loads the whole table.
            Type tableType = potenialSetForTable.ToList ()[0].GetType();
            PropertyInfo prop = tableType.GetProperty (property);

            if (prop == null)
                throw new Exception ("ERROR: Property Does not Exist!");

            // Compares each row's value as text, ordinal and case-sensitive: for property "Name"
            // and id "Ana", only rows whose Name is exactly "Ana" are kept, and a null value
            // throws. The filter is lazy and runs again on each enumeration.
            IEnumerable<object> toReturn = potenialSetForTable.Where (c => prop.GetValue (c).ToString().Equals (id));

            if (toReturn == null || toReturn.Count() <= 0)
                throw new Exception("ERROR: Item(s) Does not Exist!");

            return toReturn;
        }

        public object Retrieve (string table, long id)
        {
            IEnumerable<object> potenialSetForTable = Retrieve (table);
            if (potenialSetForTable == null)
                throw new Exception ("ERROR: Table Does not Exist!");
            Type tableType = potenialSetForTable.ToList ()[0].GetType();

            PropertyInfo prop = tableType.GetProperty ("Id");

            // Equals on the boxed value also compares types, so a row matches only when its Id is
            // a long equal to id; if nothing matches, First throws InvalidOperationException.
            return potenialSetForTable.First (c => prop.GetValue (c).Equals (id));
        }
    }
}
