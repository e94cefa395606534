// Stand-in for the maker's framework types VallaLio.Seed.NLayer.ExceptionHandling, written from their
// callers: a business rule is a Code and a Message.
using System;

namespace VallaLio.Seed.NLayer.ExceptionHandling
{
    public class BusinessRule
    {
        public int Code { get; set; }
        public string Message { get; set; }
    }

    public class BusinessRulesException : Exception
    {
        public BusinessRulesException(BusinessRule[] report)
        {
            Report = report;
        }

        public BusinessRule[] Report { get; private set; }
    }
}
