/*
 * Defines data holders for notification rules over test results, where each point is a calculation
 * type, a count, a property name, a value and a comparison operator. A dialog view model keeps a
 * list of these points for MeterTest records, along with a name and a description. The reflection
 * helpers give the property names a rule can target; nothing in these types evaluates a rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Zaldefen.Mvvm.Services.Dialog;
using ObveDex.Data.Entities.Tests.MeterTests;

namespace Zaldefen.Products.Tordenia.PmRemote.ViewModels.Data.Analysis
{
    /// <summary>
    /// Pairs a name and description with a validator for values of type T and the set of entities
    /// the notification covers.
    /// </summary>
    public class PointNotification<T>
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public IValueValidator<T> Validator { get; set; }
        public IEnumerable<T> AllEntitesOfInterest { get; set; }
        /// <summary>
        /// Re-enumerates AllEntitesOfInterest on every read, and throws if that property is still
        /// null.
        /// </summary>
        public int SOICount => AllEntitesOfInterest.Count();
    }

    /// <summary>
    /// One rule term: apply MyCalcType over Count items to the property named by PropertyName, then
    /// compare the result with Value using MyOperatorType.
    /// </summary>
    public class AnalysisPoint<T>
    {
        public AnalysisPoint()
        {
        }
        public CalcType MyCalcType { get; set; }
        public int Count { get; set; }
        public string PropertyName { get; set; }
        public double Value { get; set; }
        public OperatorType MyOperatorType { get; set; }

        public enum CalcType
        {
            Avg_All,
            Avg_Last,
            Avg_First
        }
        public enum OperatorType
        {
            EqualTo,
            LessThan,
            GreaterThan,
            LessThanOrEqualTo,
            GreaterThanOrEqualTo
        }
        /// <summary>
        /// Lists the names of T's public properties whose type is primitive, to offer as choices
        /// for PropertyName.
        /// </summary>
        public IEnumerable<string> GetPropertyOptions()
        {
            Type myType = typeof(T);
            List<string> returnObj = new List<string>();
            foreach (PropertyInfo item in myType.GetProperties())
            {
                // IsPrimitive is true for types such as int, double and bool, but false for
                // string, decimal, DateTime, enums and nullable types, so a property like int? is
                // left out.
                if (item.PropertyType.IsPrimitive)
                {
                    returnObj.Add(item.Name);
                }
            }
            return returnObj;
        }
    }

    /// <summary>
    /// Dialog state for creating a site notification: the name and description it is saved under,
    /// and its analysis points.
    /// </summary>
    public class SiteNotificationCreationViewModel : DefaultDialogViewModel
    {

        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Points here always target MeterTest, so their property options come from MeterTest's
        /// primitive properties.
        /// </summary>
        public List<AnalysisPointSummary<MeterTest>> AnalysisPointSummaries { get; set; } = new() { new() { PropertyName = nameof(MeterTest.PercentRegistration) } };

        /// <summary>
        /// Save and Cancel close the dialog with Selection true or false.
        /// </summary>
        public SiteNotificationCreationViewModel()
        {
            SaveCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(() => MakeSelection(true));
            CancelCommand = new CommunityToolkit.Mvvm.Input.RelayCommand(() => MakeSelection(false));
        }


        /// <summary>
        /// Carries the same fields and enums as AnalysisPoint, but as a type nested in this view
        /// model.
        /// </summary>
        public class AnalysisPointSummary<T>
        {
            public AnalysisPointSummary()
            {
            }
            public CalcType MyCalcType { get; set; }
            public int Count { get; set; }
            public string PropertyName { get; set; }
            public double Value { get; set; }
            public OperatorType MyOperatorType { get; set; }

            public enum CalcType
            {
                Avg_All,
                Avg_Last,
                Avg_First
            }
            public enum OperatorType
            {
                EqualTo,
                LessThan,
                GreaterThan,
                LessThanOrEqualTo,
                GreaterThanOrEqualTo
            }
            public IEnumerable<string> GetPropertyOptions()
            {
                Type myType = typeof(T);
                List<string> returnObj = new List<string>();
                foreach (PropertyInfo item in myType.GetProperties())
                {
                    // Uses the same primitive-type filter as AnalysisPoint.GetPropertyOptions.
                    if (item.PropertyType.IsPrimitive)
                    {
                        returnObj.Add(item.Name);
                    }
                }
                return returnObj;
            }
        }
    }
}
