using System;
using System.Linq;

namespace Enterprise.Common
{
    /// <summary>Checks arguments.</summary>
    public static class AdvancedGuard
    {
        /// <summary>Throws ArgumentNullException named after the first null property of <paramref name="values"/>.</summary>
        public static void CheckValuesNotNull(object values)
        {
            var property = values.GetType().GetProperties().FirstOrDefault(p => p.GetValue(values) == null);
            if (property != null)
            {
                throw new ArgumentNullException(property.Name);
            }
        }
    }
}
