using System;
using System.Text;

namespace TrackIt.Core.Licensing
{
   /// <summary>
   /// License SupportPlan 
   /// </summary>
    [Serializable]
    public class SupportPlan
    {
        private SupportPlanType _planType;
        private DateTime _expirationDate;

       /// <summary>
       /// Type of support plan
       /// </summary>
        public SupportPlanType PlanType
        {
            get { return _planType; }
            // Setters are internal, so only this assembly fills a plan in.
            internal set { _planType = value; }
        }

       /// <summary>
       /// When does support plan expires
       /// </summary>
        public DateTime ExpirationDate
        {
            get { return _expirationDate; }
            internal set { _expirationDate = value; }
        }

       /// <summary>
       /// Expiration date as string
       /// </summary>
        public string ExpirationDateAsString
        {
            get
            {
                // NoDate is a sentinel for "no expiration" and shows as an empty string; otherwise
                // the current culture's short date format is used.
                if (this.ExpirationDate == LicenseConstants.NoDate) return string.Empty;
                return this.ExpirationDate.ToShortDateString();
            }
        }
        
       /// <summary>
       /// Constructor
       /// </summary>
        public SupportPlan()
        {
        }

        /// <summary>
        /// Support plan as string
        /// </summary>
        /// <returns>string of supportplan</returns>
        public override string ToString()
        {
            StringBuilder message = new StringBuilder();
            message.Append("Support Plan: ").Append(this.PlanType);
            // Uses the raw date, so the NoDate sentinel is printed as a date here, unlike
            // ExpirationDateAsString.
            message.Append("    Expiration: ").AppendLine(this.ExpirationDate.ToString());
            return message.ToString();
        }
    }
}
