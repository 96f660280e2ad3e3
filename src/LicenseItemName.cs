/*
 * Defines a closed set of license items, each a shared instance that wraps one upper-case key
 * string, and maps LicenseItemNameKey values onto those instances. The constructor is private, so
 * the static readonly fields below are the only instances. Callers either read a field directly or
 * pass an enum value to GetLicenseItemName, which hands back that same field. Name and ToString
 * both return the wrapped key, so the string is the only thing that leaves this type. Equals is
 * not overridden, so two instances compare equal only when they are the same object.
 */
using System;

namespace TrackIt.Core.Licensing
{
	/// <summary>
	/// A serializer that honours this attribute writes the private key field. The object it makes
	/// on deserialization is new, so it matches a static field by Name but not by reference.
	/// </summary>
	[Serializable]
	public sealed class LicenseItemName
	{
		/// <summary>
		/// Only the constructor assigns this, so each instance keeps one key for its whole life.
		/// The field is not declared readonly, so that holds only while no other member writes to
		/// it.
		/// </summary>
		private string _licenseFileKey;

		/// <summary>
		/// Being private, this lets no code outside the class add items; a new item means a new
		/// static field here. The key is stored exactly as given, with no check for null, empty or
		/// repeated text.
		/// </summary>
		private LicenseItemName(string licenseFileKey)
		{
			_licenseFileKey = licenseFileKey;
		}

		/// <summary>
		/// Returns the raw key, for example "SLA" for Sla. Formatting or concatenating an item
		/// therefore yields the key text itself.
		/// </summary>
		public override string ToString()
		{
			return this._licenseFileKey;
		}
		/// <summary>
		/// Gives the same value as ToString, for callers that want the key as an explicit property.
		/// </summary>
		public string Name
		{
			get
			{
				return _licenseFileKey;
			}
		}

		/// <summary>
		/// Static fields are initialized in the order they are written, and all of them before any
		/// is first read. Every field is therefore set by the time GetLicenseItemName returns one.
		/// The string passed in is the key; the field name is only how code refers to it.
		/// </summary>
		public static readonly LicenseItemName Audits					= new LicenseItemName("AUDITS");
		/// <summary>
		/// MacAudits and MacAudit, further down, carry the different keys "MACAUDITS" and
		/// "MACAUDIT" and are separate items. Changing one leaves the other alone.
		/// </summary>
		public static readonly LicenseItemName MacAudits				= new LicenseItemName("MACAUDITS");
		public static readonly LicenseItemName ConcurrentUsers			= new LicenseItemName("CONCURRENTUSERS");
		public static readonly LicenseItemName NamedUsers				= new LicenseItemName("NAMEDUSERS");
		/// <summary>
		/// Field names and key strings follow no single rule: TechnicianWeb holds "TIWEB" and
		/// ScheduleAudits holds "SCHEDULEDAUDITS". When matching stored data, search by the string,
		/// not by a form guessed from the field name.
		/// </summary>
		public static readonly LicenseItemName TechnicianWeb			= new LicenseItemName("TIWEB");
		public static readonly LicenseItemName WebEndUsers				= new LicenseItemName("WEBENDUSERS");
		/// <summary>
		/// These two knowledge base items use shortened keys, "KBTECHS" and "KBDATE", which look
		/// nothing like their field names.
		/// </summary>
		public static readonly LicenseItemName KnowledgeBaseForTechnicians	= new LicenseItemName("KBTECHS");
		public static readonly LicenseItemName KnowledgeBaseSubscription	= new LicenseItemName("KBDATE");
		public static readonly LicenseItemName UserDefinedViewCount		= new LicenseItemName("USERDEFINEDVIEWCOUNT");
		public static readonly LicenseItemName AuditOnDemand			= new LicenseItemName("AOD");
		/// <summary>
		/// The field is named ScheduleAudits but its key is "SCHEDULEDAUDITS". Code that reads the
		/// text form sees the key, not the field name.
		/// </summary>
		public static readonly LicenseItemName ScheduleAudits			= new LicenseItemName("SCHEDULEDAUDITS");
		public static readonly LicenseItemName KnowledgeBaseEndUsers	= new LicenseItemName("KBUSERS");
		public static readonly LicenseItemName RemoteControl			= new LicenseItemName("REMOTE");
		public static readonly LicenseItemName Agent					= new LicenseItemName("AGENT");
		public static readonly LicenseItemName Receive					= new LicenseItemName("RECEIVE");
		public static readonly LicenseItemName TISyncOutlookAddin		= new LicenseItemName("TISYNC");
		/// <summary>
		/// UserSynchonizer and UserSynchonizerService further down are distinct items whose keys
		/// differ by more than a suffix, "USERSYNC" against "USERSYNCHSERVICE". The field names are
		/// used as spelled by every caller and by the enum cases.
		/// </summary>
		public static readonly LicenseItemName UserSynchonizer			= new LicenseItemName("USERSYNC");
		public static readonly LicenseItemName UserSyncConnectors		= new LicenseItemName("USERSYNCCONNECTORS");
		public static readonly LicenseItemName PasswordReset			= new LicenseItemName("PASSWORDRESET");
		public static readonly LicenseItemName Deploy					= new LicenseItemName("DEPLOY");
		public static readonly LicenseItemName DeployServer				= new LicenseItemName("DEPLOYSERVER");
		public static readonly LicenseItemName Inventory				= new LicenseItemName("INVENTORY");
		public static readonly LicenseItemName Attachments				= new LicenseItemName("ATTACH");
		public static readonly LicenseItemName SoftwareLicenseManagement	= new LicenseItemName("SLAM");
		public static readonly LicenseItemName SpellChecking			= new LicenseItemName("SPELL");
		public static readonly LicenseItemName Survey					= new LicenseItemName("SURVEY");
		public static readonly LicenseItemName UserSynchonizerService	= new LicenseItemName("USERSYNCHSERVICE");
		/// <summary>
		/// Of these four barcode items, two fields are spelled BarCode and two Barcode, and each
		/// has its own key. "BARCODEDEVICECOUNT" and "BARCODECOUNT" are different items, so pick by
		/// key, not by the near-identical field names.
		/// </summary>
		public static readonly LicenseItemName BarCodeDeviceCount		= new LicenseItemName("BARCODEDEVICECOUNT");
		public static readonly LicenseItemName BarCodeConnectorLicenses	= new LicenseItemName("BARCODECONNECTORLICENSES");
		public static readonly LicenseItemName BarcodeCount				= new LicenseItemName("BARCODECOUNT");
		public static readonly LicenseItemName BarcodeConnectorCount	= new LicenseItemName("BARCODECONNECTORCOUNT");
		public static readonly LicenseItemName ActivityCodes			= new LicenseItemName("ACTIVITYCODES");
		public static readonly LicenseItemName Dashboard				= new LicenseItemName("DASHBOARD");
		public static readonly LicenseItemName DbPasswordChange			= new LicenseItemName("DBPASSWORDCHANGE");
		public static readonly LicenseItemName DiscoveryService			= new LicenseItemName("DISCOVERYSERVICE");
		/// <summary>
		/// Each event policy item has its own key made of EVENTPOLICY plus a suffix. The three work
		/// order ones shorten the suffix to WO; for example, EventPolicyWorkOrderCreate holds
		/// "EVENTPOLICYWOCREATE".
		/// </summary>
		public static readonly LicenseItemName EventPolicyAutoEscalation	= new LicenseItemName("EVENTPOLICYAUTOESCALATION");
		public static readonly LicenseItemName EventPolicyCategory		= new LicenseItemName("EVENTPOLICYCATEGORY");
		public static readonly LicenseItemName EventPolicyDepartment	= new LicenseItemName("EVENTPOLICYDEPARTMENT");
		public static readonly LicenseItemName EventPolicyEscalationOverdue	= new LicenseItemName("EVENTPOLICYESCALATIONOVERDUE");
		public static readonly LicenseItemName EventPolicyEscalationPendingOverdue	= new LicenseItemName("EVENTPOLICYESCALATIONPENDINGOVERDUE");
		public static readonly LicenseItemName EventPolicyEscalationPendingSlaOverdue	= new LicenseItemName("EVENTPOLICYESCALATIONPENDINGSLAOVERDUE");
		public static readonly LicenseItemName EventPolicyEscalationSlaOverdue			 = new LicenseItemName("EVENTPOLICYESCALATIONSLAOVERDUE");
		public static readonly LicenseItemName EventPolicyNotifyBackupTech				 = new LicenseItemName("EVENTPOLICYNOTIFYBACKUPTECH");
		public static readonly LicenseItemName EventPolicyNotifyRequestor				 = new LicenseItemName("EVENTPOLICYNOTIFYREQUESTOR");
		public static readonly LicenseItemName EventPolicyNotifyTechnician				 = new LicenseItemName("EVENTPOLICYNOTIFYTECHNICIAN");
		public static readonly LicenseItemName EventPolicyOverdue						 = new LicenseItemName("EVENTPOLICYOVERDUE");
		public static readonly LicenseItemName EventPolicyPendingOverdue				 = new LicenseItemName("EVENTPOLICYPENDINGOVERDUE");
		public static readonly LicenseItemName EventPolicyPendingSlaOverdue				 = new LicenseItemName("EVENTPOLICYPENDINGSLAOVERDUE");
		public static readonly LicenseItemName EventPolicyPriority						 = new LicenseItemName("EVENTPOLICYPRIORITY");
		public static readonly LicenseItemName EventPolicyRequestor						 = new LicenseItemName("EVENTPOLICYREQUESTOR");
		public static readonly LicenseItemName EventPolicySlaOverdue					 = new LicenseItemName("EVENTPOLICYSLAOVERDUE");
		public static readonly LicenseItemName EventPolicyStatusChange					 = new LicenseItemName("EVENTPOLICYSTATUSCHANGE");
		public static readonly LicenseItemName EventPolicySubType						 = new LicenseItemName("EVENTPOLICYSUBTYPE");
		public static readonly LicenseItemName EventPolicyType							 = new LicenseItemName("EVENTPOLICYTYPE");
		public static readonly LicenseItemName EventPolicyLocation						 = new LicenseItemName("EVENTPOLICYLOCATION");
		public static readonly LicenseItemName EventPolicyWorkOrderComplete				 = new LicenseItemName("EVENTPOLICYWOCOMPLETE");
		public static readonly LicenseItemName EventPolicyWorkOrderCreate				 = new LicenseItemName("EVENTPOLICYWOCREATE");
		public static readonly LicenseItemName EventPolicyWorkOrderModify				 = new LicenseItemName("EVENTPOLICYWOMODIFY");
		/// <summary>
		/// InventoryAuditTrail and WorkOrderAuditTrail below use the shortened keys "INVAUDITTRAIL"
		/// and "WOAUDITTRAIL".
		/// </summary>
		public static readonly LicenseItemName InventoryAuditTrail						 = new LicenseItemName("INVAUDITTRAIL");
		public static readonly LicenseItemName Journal									 = new LicenseItemName("JOURNAL");
		public static readonly LicenseItemName LDAP										 = new LicenseItemName("LDAP");
		/// <summary>
		/// This is separate from MacAudits near the top and has its own case in GetLicenseItemName.
		/// Folding the two together would change what both keys return.
		/// </summary>
		public static readonly LicenseItemName MacAudit									 = new LicenseItemName("MACAUDIT");
		public static readonly LicenseItemName MergeService								 = new LicenseItemName("MERGESERVICE");
		public static readonly LicenseItemName MultipleTimeZone							 = new LicenseItemName("MTZ");
		public static readonly LicenseItemName NetworkMonitor							 = new LicenseItemName("NETMON");
		public static readonly LicenseItemName NotificationDiscoveryNewAsset			 = new LicenseItemName("NOTIFICATIONDISCOVERYNEWASSET");
		/// <summary>
		/// The key ends in WO, while the field name spells out WorkOrder.
		/// </summary>
		public static readonly LicenseItemName NotificationDiscoveryNewAssetWorkOrder	 = new LicenseItemName("NOTIFICATIONDISCOVERYNEWASSETWO");
		public static readonly LicenseItemName Patch									 = new LicenseItemName("PATCH");
		public static readonly LicenseItemName ResolutionCodes							 = new LicenseItemName("RESOLUTIONCODES");
		public static readonly LicenseItemName SecurityLocation							 = new LicenseItemName("SECURITYLOCATION");
		public static readonly LicenseItemName SecurityRole								 = new LicenseItemName("SECURITYROLE");
		/// <summary>
		/// The seven skills route items share the key prefix SKILLSROUTE, and each has its own case
		/// in GetLicenseItemName.
		/// </summary>
		public static readonly LicenseItemName SkillsRouteCategory						 = new LicenseItemName("SKILLSROUTECATEGORY");
		public static readonly LicenseItemName SkillsRouteDepartment					 = new LicenseItemName("SKILLSROUTEDEPARTMENT");
		public static readonly LicenseItemName SkillsRoutePriority						 = new LicenseItemName("SKILLSROUTEPRIORITY");
		public static readonly LicenseItemName SkillsRouteRequestor						 = new LicenseItemName("SKILLSROUTEREQUESTOR");
		public static readonly LicenseItemName SkillsRouteSubType						 = new LicenseItemName("SKILLSROUTESUBTYPE");
		public static readonly LicenseItemName SkillsRouteType							 = new LicenseItemName("SKILLSROUTETYPE");
		public static readonly LicenseItemName SkillsRouteLocation						 = new LicenseItemName("SKILLSROUTELOCATION");
		public static readonly LicenseItemName Sla										 = new LicenseItemName("SLA");
		public static readonly LicenseItemName TechnicianBackup							 = new LicenseItemName("TECHBACKUP");
		public static readonly LicenseItemName TechnicianNotes							 = new LicenseItemName("TECHNOTES");
		public static readonly LicenseItemName Templates									= new LicenseItemName("TEMPLATES");
		/// <summary>
		/// The tiered items come in pairs whose keys shorten WorkOrder to WO: TieredWorkOrderCount
		/// holds "TIEREDWOCOUNT" and TieredWorkOrders holds "TIEREDWOS".
		/// </summary>
		public static readonly LicenseItemName TieredTypeCount							 = new LicenseItemName("TIEREDTYPECOUNT");
		public static readonly LicenseItemName TieredTypes								 = new LicenseItemName("TIEREDTYPES");
		public static readonly LicenseItemName TieredWorkOrderCount						 = new LicenseItemName("TIEREDWOCOUNT");
		public static readonly LicenseItemName TieredWorkOrders							 = new LicenseItemName("TIEREDWOS");
		public static readonly LicenseItemName ViewsCompleteToday						 = new LicenseItemName("VIEWSCOMPLETETODAY");
		public static readonly LicenseItemName ViewsCompleteTomorrow					 = new LicenseItemName("VIEWSCOMPLETETOMORROW");
		public static readonly LicenseItemName ViewsSlaCompleteToday					 = new LicenseItemName("VIEWSSLACOMPLETETODAY");
		/// <summary>
		/// This field name has no s after View, unlike ViewsSlaCompleteToday. Its key,
		/// "VIEWSSLACOMPLETETOMORROW", still follows the VIEWS pattern, so callers must use the
		/// field name exactly as it stands.
		/// </summary>
		public static readonly LicenseItemName ViewSlaCompleteTomorrow					 = new LicenseItemName("VIEWSSLACOMPLETETOMORROW");
		public static readonly LicenseItemName WorkOrderAuditTrail						 = new LicenseItemName("WOAUDITTRAIL");
		public static readonly LicenseItemName ChangeManagement							 = new LicenseItemName("CHANGEMANAGEMENT");
		public static readonly LicenseItemName MaximumERMPolicyCount					 = new LicenseItemName("MAXIMUMERMPOLICYCOUNT");
		public static readonly LicenseItemName PublicGridViewCount						 = new LicenseItemName("PUBLICGRIDVIEWCOUNT");
		/// <summary>
		/// The key is "SCHEDULEDWO". Its case in GetLicenseItemName sits near the end of the
		/// switch, after the change management cases.
		/// </summary>
		public static readonly LicenseItemName ScheduledWorkOrders						 = new LicenseItemName("SCHEDULEDWO");

		/// <summary>
		/// This item can be reached only through the field. GetLicenseItemName has no case that
		/// returns it, so a caller holding only a LicenseItemNameKey cannot get it from that
		/// method.
		/// </summary>
		public static readonly LicenseItemName TrackItOnlineDemo						 = new LicenseItemName("TRACKITONLINEDEMO");
		
		/// <summary>
		/// This field shares its name with the LicenseType class in the same namespace. Inside this
		/// class, the simple name LicenseType finds the field first, so code here that means the
		/// class must qualify it.
		/// </summary>
		public static readonly LicenseItemName LicenseType								 = new LicenseItemName("LICENSETYPE");
		/// <summary>
		/// The fifteen change management policy items share the key prefix CHANGEMANAGEMENTPOLICY,
		/// and each has a case in GetLicenseItemName.
		/// </summary>
		public static readonly LicenseItemName			ChangeManagementPolicyPriority					= new LicenseItemName("CHANGEMANAGEMENTPOLICYPRIORITY");
		public static readonly LicenseItemName			ChangeManagementPolicyRequestor					= new LicenseItemName("CHANGEMANAGEMENTPOLICYREQUESTOR");
		public static readonly LicenseItemName			ChangeManagementPolicyDepartment				= new LicenseItemName("CHANGEMANAGEMENTPOLICYDEPARTMENT");
		public static readonly LicenseItemName			ChangeManagementPolicyLocation					= new LicenseItemName("CHANGEMANAGEMENTPOLICYLOCATION");
		public static readonly LicenseItemName			ChangeManagementPolicyType						= new LicenseItemName("CHANGEMANAGEMENTPOLICYTYPE");
		public static readonly LicenseItemName			ChangeManagementPolicySubType					= new LicenseItemName("CHANGEMANAGEMENTPOLICYSUBTYPE");
		public static readonly LicenseItemName			ChangeManagementPolicyCategory					= new LicenseItemName("CHANGEMANAGEMENTPOLICYCATEGORY");
		public static readonly LicenseItemName			ChangeManagementPolicyNotifyReviewers			= new LicenseItemName("CHANGEMANAGEMENTPOLICYNOTIFYREVIEWERS");
		public static readonly LicenseItemName			ChangeManagementPolicyNotifyTechnician			= new LicenseItemName("CHANGEMANAGEMENTPOLICYNOTIFYTECHNICIAN");
		public static readonly LicenseItemName			ChangeManagementPolicyFinalDecision				= new LicenseItemName("CHANGEMANAGEMENTPOLICYFINALDECISION");
		/// <summary>
		/// The field name spells Cancelled with two l's, but the key spells CANCELED with one. Code
		/// that compares against stored text must use the key's spelling.
		/// </summary>
		public static readonly LicenseItemName			ChangeManagementPolicyCancelledRequestForChange	= new LicenseItemName("CHANGEMANAGEMENTPOLICYCANCELEDREQUESTFORCHANGE");
		public static readonly LicenseItemName			ChangeManagementPolicyOverdueRequestForChange	= new LicenseItemName("CHANGEMANAGEMENTPOLICYOVERDUEREQUESTFORCHANGE");
		public static readonly LicenseItemName			ChangeManagementPolicyInformationRequest		= new LicenseItemName("CHANGEMANAGEMENTPOLICYINFORMATIONREQUEST");
		public static readonly LicenseItemName			ChangeManagementPolicyInformationResponse		= new LicenseItemName("CHANGEMANAGEMENTPOLICYINFORMATIONRESPONSE");
		public static readonly LicenseItemName			ChangeManagementPolicyActiveDecision			= new LicenseItemName("CHANGEMANAGEMENTPOLICYACTIVEDECISION");

		/// <summary>
		/// Maps an enum value to its shared instance through one explicit case per value, so every
		/// returned result is one of the static fields above. It never returns null and can be
		/// compared by reference. Only the case labels matter, not the enum's numeric values. For
		/// example, LicenseItemNameKey.ScheduleAudits returns ScheduleAudits, whose Name is
		/// "SCHEDULEDAUDITS".
		/// </summary>
		public static LicenseItemName GetLicenseItemName(LicenseItemNameKey key)
		{
			// The result does not depend on the order of the cases. C# rejects two case labels
			// with the same constant value, so if two enum members shared a value, only one of
			// them could have a case here.
			switch(key)
			{
				case LicenseItemNameKey.Audits:
					return LicenseItemName.Audits;

				// MacAudits and MacAudit have separate enum values and separate cases, further
				// down, returning different instances.
				case LicenseItemNameKey.MacAudits:
					return LicenseItemName.MacAudits;

				case LicenseItemNameKey.ConcurrentUsers:
					return LicenseItemName.ConcurrentUsers;

				case LicenseItemNameKey.NamedUsers:
					return LicenseItemName.NamedUsers;

				case LicenseItemNameKey.TechnicianWeb:
					return LicenseItemName.TechnicianWeb;

				case LicenseItemNameKey.WebEndUsers:
					return LicenseItemName.WebEndUsers;

				case LicenseItemNameKey.KnowledgeBaseForTechnicians:
					return LicenseItemName.KnowledgeBaseForTechnicians;

				case LicenseItemNameKey.KnowledgeBaseSubscription:
					return LicenseItemName.KnowledgeBaseSubscription;

				case LicenseItemNameKey.UserDefinedViewCount:
					return LicenseItemName.UserDefinedViewCount;

				case LicenseItemNameKey.AuditOnDemand:
					return LicenseItemName.AuditOnDemand;

				case LicenseItemNameKey.ScheduleAudits:
					return LicenseItemName.ScheduleAudits;

				case LicenseItemNameKey.KnowledgeBaseEndUsers:
					return LicenseItemName.KnowledgeBaseEndUsers;

				case LicenseItemNameKey.RemoteControl:
					return LicenseItemName.RemoteControl;

				case LicenseItemNameKey.Agent:
					return LicenseItemName.Agent;

				case LicenseItemNameKey.Receive:
					return LicenseItemName.Receive;

				case LicenseItemNameKey.TISyncOutlookAddin:
					return LicenseItemName.TISyncOutlookAddin;

				case LicenseItemNameKey.UserSynchonizer:
					return LicenseItemName.UserSynchonizer;

				case LicenseItemNameKey.UserSyncConnectors:
					return LicenseItemName.UserSyncConnectors;

				case LicenseItemNameKey.PasswordReset:
					return LicenseItemName.PasswordReset;

				case LicenseItemNameKey.Deploy:
					return LicenseItemName.Deploy;

				case LicenseItemNameKey.DeployServer:
					return LicenseItemName.DeployServer;

				case LicenseItemNameKey.Inventory:
					return LicenseItemName.Inventory;

				case LicenseItemNameKey.Attachments:
					return LicenseItemName.Attachments;

				case LicenseItemNameKey.SoftwareLicenseManagement:
					return LicenseItemName.SoftwareLicenseManagement;

				case LicenseItemNameKey.SpellChecking:
					return LicenseItemName.SpellChecking;

				case LicenseItemNameKey.Survey:
					return LicenseItemName.Survey;

				case LicenseItemNameKey.UserSynchonizerService:
					return LicenseItemName.UserSynchonizerService;

				// The four barcode cases keep the mixed BarCode and Barcode spellings of both the
				// enum members and the fields. Each returns its own instance.
				case LicenseItemNameKey.BarCodeDeviceCount:
					return LicenseItemName.BarCodeDeviceCount;

				case LicenseItemNameKey.BarCodeConnectorLicenses:
					return LicenseItemName.BarCodeConnectorLicenses;

				case LicenseItemNameKey.BarcodeCount:
					return LicenseItemName.BarcodeCount;

				case LicenseItemNameKey.BarcodeConnectorCount:
					return LicenseItemName.BarcodeConnectorCount;

				case LicenseItemNameKey.ActivityCodes:
					return LicenseItemName.ActivityCodes;

				case LicenseItemNameKey.Dashboard:
					return LicenseItemName.Dashboard;

				case LicenseItemNameKey.DbPasswordChange:
					return LicenseItemName.DbPasswordChange;

				case LicenseItemNameKey.DiscoveryService:
					return LicenseItemName.DiscoveryService;

				// Each event policy enum value returns the field of the same name, including the
				// three whose keys use WO.
				case LicenseItemNameKey.EventPolicyAutoEscalation:
					return LicenseItemName.EventPolicyAutoEscalation;

				case LicenseItemNameKey.EventPolicyCategory:
					return LicenseItemName.EventPolicyCategory;

				case LicenseItemNameKey.EventPolicyDepartment:
					return LicenseItemName.EventPolicyDepartment;

				case LicenseItemNameKey.EventPolicyEscalationOverdue:
					return LicenseItemName.EventPolicyEscalationOverdue;

				case LicenseItemNameKey.EventPolicyEscalationPendingOverdue:
					return LicenseItemName.EventPolicyEscalationPendingOverdue;

				case LicenseItemNameKey.EventPolicyEscalationPendingSlaOverdue:
					return LicenseItemName.EventPolicyEscalationPendingSlaOverdue;

				case LicenseItemNameKey.EventPolicyEscalationSlaOverdue:
					return LicenseItemName.EventPolicyEscalationSlaOverdue;

				case LicenseItemNameKey.EventPolicyNotifyBackupTech:
					return LicenseItemName.EventPolicyNotifyBackupTech;

				case LicenseItemNameKey.EventPolicyNotifyRequestor:
					return LicenseItemName.EventPolicyNotifyRequestor;

				case LicenseItemNameKey.EventPolicyNotifyTechnician:
					return LicenseItemName.EventPolicyNotifyTechnician;

				case LicenseItemNameKey.EventPolicyOverdue:
					return LicenseItemName.EventPolicyOverdue;

				case LicenseItemNameKey.EventPolicyPendingOverdue:
					return LicenseItemName.EventPolicyPendingOverdue;

				case LicenseItemNameKey.EventPolicyPendingSlaOverdue:
					return LicenseItemName.EventPolicyPendingSlaOverdue;

				case LicenseItemNameKey.EventPolicyPriority:
					return LicenseItemName.EventPolicyPriority;

				case LicenseItemNameKey.EventPolicyRequestor:
					return LicenseItemName.EventPolicyRequestor;

				case LicenseItemNameKey.EventPolicySlaOverdue:
					return LicenseItemName.EventPolicySlaOverdue;

				case LicenseItemNameKey.EventPolicyStatusChange:
					return LicenseItemName.EventPolicyStatusChange;

				case LicenseItemNameKey.EventPolicySubType:
					return LicenseItemName.EventPolicySubType;

				case LicenseItemNameKey.EventPolicyType:
					return LicenseItemName.EventPolicyType;

				case LicenseItemNameKey.EventPolicyLocation:
					return LicenseItemName.EventPolicyLocation;

				case LicenseItemNameKey.EventPolicyWorkOrderComplete:
					return LicenseItemName.EventPolicyWorkOrderComplete;

				case LicenseItemNameKey.EventPolicyWorkOrderCreate:
					return LicenseItemName.EventPolicyWorkOrderCreate;

				case LicenseItemNameKey.EventPolicyWorkOrderModify:
					return LicenseItemName.EventPolicyWorkOrderModify;

				case LicenseItemNameKey.InventoryAuditTrail:
					return LicenseItemName.InventoryAuditTrail;

				case LicenseItemNameKey.Journal:
					return LicenseItemName.Journal;

				case LicenseItemNameKey.LDAP:
					return LicenseItemName.LDAP;

				// This case and the MacAudits case near the top return different instances, with
				// keys "MACAUDIT" and "MACAUDITS".
				case LicenseItemNameKey.MacAudit:
					return LicenseItemName.MacAudit;

				case LicenseItemNameKey.MergeService:
					return LicenseItemName.MergeService;

				case LicenseItemNameKey.MultipleTimeZone:
					return LicenseItemName.MultipleTimeZone;

				case LicenseItemNameKey.NetworkMonitor:
					return LicenseItemName.NetworkMonitor;

				case LicenseItemNameKey.NotificationDiscoveryNewAsset:
					return LicenseItemName.NotificationDiscoveryNewAsset;

				case LicenseItemNameKey.NotificationDiscoveryNewAssetWorkOrder:
					return LicenseItemName.NotificationDiscoveryNewAssetWorkOrder;

				case LicenseItemNameKey.Patch:
					return LicenseItemName.Patch;

				case LicenseItemNameKey.ResolutionCodes:
					return LicenseItemName.ResolutionCodes;

				case LicenseItemNameKey.SecurityLocation:
					return LicenseItemName.SecurityLocation;

				case LicenseItemNameKey.SecurityRole:
					return LicenseItemName.SecurityRole;

				// The seven skills route cases map one to one onto the fields with the same names.
				case LicenseItemNameKey.SkillsRouteCategory:
					return LicenseItemName.SkillsRouteCategory;

				case LicenseItemNameKey.SkillsRouteDepartment:
					return LicenseItemName.SkillsRouteDepartment;

				case LicenseItemNameKey.SkillsRoutePriority:
					return LicenseItemName.SkillsRoutePriority;

				case LicenseItemNameKey.SkillsRouteRequestor:
					return LicenseItemName.SkillsRouteRequestor;

				case LicenseItemNameKey.SkillsRouteSubType:
					return LicenseItemName.SkillsRouteSubType;

				case LicenseItemNameKey.SkillsRouteType:
					return LicenseItemName.SkillsRouteType;

				case LicenseItemNameKey.SkillsRouteLocation:
					return LicenseItemName.SkillsRouteLocation;

				case LicenseItemNameKey.Sla:
					return LicenseItemName.Sla;

				case LicenseItemNameKey.TechnicianBackup:
					return LicenseItemName.TechnicianBackup;

				case LicenseItemNameKey.TechnicianNotes:
					return LicenseItemName.TechnicianNotes;

				case LicenseItemNameKey.Templates:
					return LicenseItemName.Templates;

				case LicenseItemNameKey.TieredTypeCount:
					return LicenseItemName.TieredTypeCount;

				case LicenseItemNameKey.TieredTypes:
					return LicenseItemName.TieredTypes;

				case LicenseItemNameKey.TieredWorkOrderCount:
					return LicenseItemName.TieredWorkOrderCount;

				case LicenseItemNameKey.TieredWorkOrders:
					return LicenseItemName.TieredWorkOrders;

				case LicenseItemNameKey.ViewsCompleteToday:
					return LicenseItemName.ViewsCompleteToday;

				case LicenseItemNameKey.ViewsCompleteTomorrow:
					return LicenseItemName.ViewsCompleteTomorrow;

				case LicenseItemNameKey.ViewsSlaCompleteToday:
					return LicenseItemName.ViewsSlaCompleteToday;

				// The enum member and the field are both spelled ViewSlaCompleteTomorrow, so the
				// names match even though the key reads VIEWSSLA.
				case LicenseItemNameKey.ViewSlaCompleteTomorrow:
					return LicenseItemName.ViewSlaCompleteTomorrow;

				case LicenseItemNameKey.WorkOrderAuditTrail:
					return LicenseItemName.WorkOrderAuditTrail;

				case LicenseItemNameKey.ChangeManagement:
					return LicenseItemName.ChangeManagement;

				case LicenseItemNameKey.MaximumERMPolicyCount:
					return LicenseItemName.MaximumERMPolicyCount;

				case LicenseItemNameKey.PublicGridViewCount:
					return LicenseItemName.PublicGridViewCount;

				// The change management policy cases come after PublicGridViewCount rather than in
				// field order. Each returns the field of the same name.
				case LicenseItemNameKey.ChangeManagementPolicyPriority:				 
					return LicenseItemName.ChangeManagementPolicyPriority;		 
				case LicenseItemNameKey.ChangeManagementPolicyRequestor:				 
					return LicenseItemName.ChangeManagementPolicyRequestor;	 
				case LicenseItemNameKey.ChangeManagementPolicyDepartment:			 
					return LicenseItemName.ChangeManagementPolicyDepartment;	 
				case LicenseItemNameKey.ChangeManagementPolicyLocation:				 
					return LicenseItemName.ChangeManagementPolicyLocation;		 
				case LicenseItemNameKey.ChangeManagementPolicyType:					 
					return LicenseItemName.ChangeManagementPolicyType;			 
				case LicenseItemNameKey.ChangeManagementPolicySubType:				 
					return LicenseItemName.ChangeManagementPolicySubType;		 
				case LicenseItemNameKey.ChangeManagementPolicyCategory:				 
					return LicenseItemName.ChangeManagementPolicyCategory;		 
				case LicenseItemNameKey.ChangeManagementPolicyNotifyReviewers:		 
					return LicenseItemName.ChangeManagementPolicyNotifyReviewers;
				case LicenseItemNameKey.ChangeManagementPolicyNotifyTechnician:		 
					return LicenseItemName.ChangeManagementPolicyNotifyTechnician;
				case LicenseItemNameKey.ChangeManagementPolicyFinalDecision:			 
					return LicenseItemName.ChangeManagementPolicyFinalDecision;	 
				case LicenseItemNameKey.ChangeManagementPolicyCancelledRequestForChange:	 
					return LicenseItemName.ChangeManagementPolicyCancelledRequestForChange;
				case LicenseItemNameKey.ChangeManagementPolicyOverdueRequestForChange:
					return LicenseItemName.ChangeManagementPolicyOverdueRequestForChange;
				case LicenseItemNameKey.ChangeManagementPolicyInformationRequest:		 
					return LicenseItemName.ChangeManagementPolicyInformationRequest;
				case LicenseItemNameKey.ChangeManagementPolicyInformationResponse:	 
					return LicenseItemName.ChangeManagementPolicyInformationResponse;
				case LicenseItemNameKey.ChangeManagementPolicyActiveDecision:
					return LicenseItemName.ChangeManagementPolicyActiveDecision;
				// ScheduledWorkOrders and LicenseType are handled last. A new item added above can
				// be reached from a key only once the enum has a member for it and a case is added
				// here.
				case LicenseItemNameKey.ScheduledWorkOrders:
					return LicenseItemName.ScheduledWorkOrders;
				case LicenseItemNameKey.LicenseType:
					return LicenseItemName.LicenseType;
				// Reached by any enum value without a case, including an integer cast to
				// LicenseItemNameKey that names no member, which C# allows.
				default:
					throw new System.ArgumentException("Invalid LicenseItemNameKey");
			}
		}

	}
}
