/*
 * Maps values between the API types and the TCP transfer types in both directions, field by field,
 * through overloaded static Convert methods. It also turns a Unix time in seconds into a UTC
 * DateTime.
 */
using System;
using System.Linq;
using selroTo.Api;

namespace selroTo.Server
{
    class Converter
    {
        /// <summary>
        /// Each bound is cast from int to uint with no range check; the overload below casts back.
        /// </summary>
        public static selroTo.Tcp.DTO.IndexRange Convert(selroTo.Api.IndexRange from)
        {
            return new Tcp.DTO.IndexRange()
            {
                startIndex = (uint)from.startIndex,
                stopIndex = (uint)from.stopIndex
            };
        }

        public static selroTo.Api.IndexRange Convert(selroTo.Tcp.DTO.IndexRange from)
        {
            return new selroTo.Api.IndexRange()
            {
                startIndex = (int)from.startIndex,
                stopIndex = (int)from.stopIndex
            };
        }

        public static selroTo.Tcp.DTO.FactData Convert(selroTo.Api.FactData from)
        {
            return new Tcp.DTO.FactData()
            {
                factValue = from.FactValue,
                editable = from.Editable,
                vola = from.Vola,
                formula = from.Formula,
                aggregate = from.Aggregate,
                relationalReadOnly = from.RelationalReadOnly,
                relationalPartial = from.RelationalPartial,
                accessDenied = from.AccessDenied
            };
        }

        /// <summary>
        /// A bare transfer Value carries no flags, so the value goes through an explicit FactValue
        /// cast and every flag is set to false.
        /// </summary>
        public static FactData Convert(Tcp.DTO.Value from)
        {
            return new selroTo.Api.FactData()
            {
                FactValue = (selroTo.Api.FactValue)from,
                Editable = false,
                Vola = false,
                Formula = false,
                Aggregate = false,
                RelationalReadOnly = false,
                RelationalPartial = false,
                AccessDenied = false
            };
        }

        public static FactData Convert(Tcp.DTO.FactData from)
        {
            return new FactData()
            {
                FactValue = from.factValue,
                Editable = from.editable,
                Vola = from.vola,
                Formula = from.formula,
                Aggregate = from.aggregate,
                RelationalReadOnly = from.relationalReadOnly,
                RelationalPartial = from.relationalPartial,
                AccessDenied = from.accessDenied
            };
        }

        public static DateTime FromUnixTimeToDateTime(uint t)
        {
            // The L suffix makes the multiply run in long, so even uint.MaxValue seconds fits.
            // Seconds times ten million gives 100-nanosecond ticks, and the constant moves them
            // from the Unix epoch to the FILETIME epoch. For example, t = 0 yields exactly that
            // constant, which FromFileTimeUtc reads as the Unix epoch in UTC.
            long lngDateTimeTicks = (t * 10000000L) + 116444736000000000;
            DateTime ticks = DateTime.FromFileTimeUtc(lngDateTimeTicks);
            return ticks;
        }
    }
}
