// Stand-in for DataAnnotationsExtensions and DataAnnotationsExtensions.MVC3 (not served here):
// the [Date] and [Integer] validation attributes, and the MVC client validators for them.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Web.Mvc;

namespace DataAnnotationsExtensions
{
    public class DateAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            DateTime date;
            return value == null || value is DateTime || DateTime.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out date);
        }
    }

    public class IntegerAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            long number;
            return value == null || long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), out number);
        }
    }
}

namespace DataAnnotationsExtensions.ClientValidation
{
    public static class DataAnnotationsModelValidatorProviderExtensions
    {
        /// <summary>
        /// Registers client adapters only for Date and Integer, whereas the package's registration
        /// also covers its other attributes, such as Email, Url, Min and Max.
        /// </summary>
        public static void RegisterValidationExtensions()
        {
            DataAnnotationsModelValidatorProvider.RegisterAdapterFactory(typeof(DateAttribute), (metadata, context, attribute) => new ClientRuleValidator(metadata, context, attribute, "date"));
            DataAnnotationsModelValidatorProvider.RegisterAdapterFactory(typeof(IntegerAttribute), (metadata, context, attribute) => new ClientRuleValidator(metadata, context, attribute, "integer"));
        }
    }

    public class ClientRuleValidator : DataAnnotationsModelValidator
    {
        private readonly string validationType;

        public ClientRuleValidator(ModelMetadata metadata, ControllerContext context, ValidationAttribute attribute, string validationType)
            : base(metadata, context, attribute)
        {
            this.validationType = validationType;
        }

        public override IEnumerable<ModelClientValidationRule> GetClientValidationRules()
        {
            yield return new ModelClientValidationRule { ErrorMessage = ErrorMessage, ValidationType = validationType };
        }
    }
}
