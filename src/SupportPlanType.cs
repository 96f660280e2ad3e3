using System.Collections.Generic;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// Support Plan Types
   /// </summary>
    public sealed class SupportPlanType
    {
        /// <summary>
        /// Must come before the static plan fields, since their initializers add to it in textual
        /// order.
        /// </summary>
        private static Dictionary<string, SupportPlanType> _planNames = new Dictionary<string, SupportPlanType>();

        private string _planName;

        /// <summary>
        /// Unknown
        /// </summary>
        public static readonly SupportPlanType Unknown = BuildSupportPlanType("UNKNOWN");
        /// <summary>
        /// Denied
        /// </summary>
        public static readonly SupportPlanType Denied = BuildSupportPlanType("DENIED");
        /// <summary>
        /// Priority
        /// </summary>
        public static readonly SupportPlanType Priority = BuildSupportPlanType("PRIORITY");
        /// <summary>
        /// Standard
        /// </summary>
        public static readonly SupportPlanType Standard = BuildSupportPlanType("STANDARD");
        /// <summary>
        /// Basic
        /// </summary>
        public static readonly SupportPlanType Basic = BuildSupportPlanType("BASIC");
        /// <summary>
        /// Basic Plus
        /// </summary>
        public static readonly SupportPlanType BasicPlus = BuildSupportPlanType("BASIC PLUS");
        /// <summary>
        /// Thirty Day
        /// </summary>
        public static readonly SupportPlanType ThirtyDay = BuildSupportPlanType("30DAY");
        /// <summary>
        /// Essential Care
        /// </summary>
        public static readonly SupportPlanType EssentialCare = BuildSupportPlanType("ESSENTIAL CARE");

        /// <summary>
        /// Returns the instance of the support plan type matching the input string.
        /// </summary>
        /// <param name="name">Name of the desired plan</param>
        /// <returns>Support plan type matching the input name.</returns>
        public static SupportPlanType FromName(string name)
        {
            // Exact, case-sensitive match on names such as "BASIC PLUS". Any other string gives
            // Unknown; null throws from ContainsKey.
            if (_planNames.ContainsKey(name))
            {
                return _planNames[name];
            }

            return Unknown;
        }

        /// <summary>
        /// Returns the plan name as a string.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return _planName;
        }

        private SupportPlanType(string planName)
        {
            _planName = planName;
        }

        private static SupportPlanType BuildSupportPlanType(string planName)
        {
            SupportPlanType supportPlanType = new SupportPlanType(planName);
            // A duplicate plan name would throw during type initialization.
            _planNames.Add(planName, supportPlanType);

            return supportPlanType;
        }
    }
}
