/*
 * Builds named agent pipelines over the ARData data set. GetAgent maps a string identifier to a
 * new CompositeAgent holding get, update, validation, file-check, service-call and message-board
 * agents, and returns null when the identifier matches no case. Several top-level identifiers work
 * in two stages: they add a conditional agent that checks whether a file named "master" with
 * extension "ARM" exists, and that agent names two more identifiers from this same switch as its
 * success and failure commands. One of those reads or writes through the CRE_AR_DbCommands command
 * group; the other goes through a custom file configuration agent. Private static helpers build
 * the repeated agent shapes, and the map properties build a fresh Hashtable on every read.
 * CreateARM calls back into GetAgent through InitializeARSettingsAgent to reuse the GetARSettings
 * and UpdateARSettings pipelines.
 */
using System;
using System.Collections;

using Sage.AOF;
using Sage.CRE.GeneralLedger.Public;
using Sage.Data.AOF;
using Sage.Business.Shared;
using Sage.Business.CRE.SetupCentral;

namespace Sage.Business.CRE.AccountsReceivable
{
    /// <summary>
    /// Keeps no instance state. The constructor is empty, and every helper and property builds new
    /// objects per call. So each GetAgent call returns its own agent graph and no agent object is
    /// shared between two calls.
    /// </summary>
    public class ARAgentFactory : IAgentFactory
    {
        public ARAgentFactory()
        {
        }

        /// <summary>
        /// Matches agentId against exact string literals, case-sensitively, and appends agents in
        /// the order they must appear. For example, "GetARSettings" yields a composite with a
        /// GetDataAgent followed by an event validator. "getarsettings", any unlisted id, or null
        /// matches no case and yields null.
        /// </summary>
        public IAgent GetAgent(string agentId)
        {
            // The outer composite is created up front so each case only appends to it. Its
            // sub-agent count after the switch decides whether anything was built. InstanceName
            // carries the requested id.
            CompositeAgent result = new CompositeAgent();
            result.InstanceName = agentId;

            switch (agentId)
            {
                case "GetARGLAccounts":
                {
                    // The conditional agent names two cases further down this switch.
                    // GetARGLAccounts_FromARM reads through CRE_AR_DbCommands and
                    // GetARGLAccounts_FromConfig uses a CustomFileConfigLoaderAgent. These strings
                    // must stay equal to those case labels.
                    result.AddAgent(ConditionalARMAgentBuilder("GetARGLAccounts_FromARM", "GetARGLAccounts_FromConfig"));

                    break;
                }

                case "UpdateARGLAccounts":
                {
                    // The write side uses the same pairing: UpdateARGLAccounts_InARM is the
                    // success command and UpdateAPGLAccounts_InConfig is the failure command. Both
                    // are case labels below, so renaming either label means changing this string
                    // too.
                    result.AddAgent(ConditionalARMAgentBuilder("UpdateARGLAccounts_InARM", "UpdateAPGLAccounts_InConfig"));

                    break;
                }

                case "GetARAccountingPeriods":
                {
                    // Three agents are appended in order. First the conditional pair loads
                    // ARData.ARAccountingPeriods. Then a GL column is copied into that table.
                    // Last, a second conditional names the read-only case.
                    result.AddAgent(ConditionalARMAgentBuilder("GetARAccountingPeriods_FromARM", "GetARAccountingPeriods_FromConfig"));

                    // Keyed by the GL fiscal-year-end constant, with the AR column SYED as the
                    // value. SYED is also the single column the config loader case reads and the
                    // column the ReadOnlyARAccountingPeriods case locks.
                    Hashtable columnMappingTable = new Hashtable();

                    columnMappingTable[GLServiceConstants.FiscalYearEnd] = "SYED";

                    // Reads from the GL accounting period table and writes into
                    // ARData.ARAccountingPeriods through the mapping above. It is appended after
                    // the conditional agent that fills that destination table.
                    TableColumnFieldPropagateAgent propagateAgent = new TableColumnFieldPropagateAgent();

                    propagateAgent.SourceDataTableName = GLServiceConstants.AccountingPeriodTableName;
                    propagateAgent.DestinationDataSetWorkingSetName = "ARData";
                    propagateAgent.DestinationDataTableName = "ARAccountingPeriods";
                    propagateAgent.ColumnMappingTable = columnMappingTable;

                    result.AddAgent(propagateAgent);
                    // The ART builder checks for a file "current" with extension "ART". It names
                    // ReadOnlyARAccountingPeriods as its success command and passes the GL
                    // accounting period table name second, after ARData. It sets no failure
                    // command.
                    result.AddAgent(ConditionalARTAgentBuilder("ReadOnlyARAccountingPeriods", GLServiceConstants.AccountingPeriodTableName));

                    break;
                }

                case "UpdateARAccountingPeriods":
                {
                    result.AddAgent(ConditionalARMAgentBuilder("UpdateARAccountingPeriods_InARM", "UpdateAPAccountingPeriods_InConfig"));

                    break;
                }

                case "GetARIntercompanyAccounts":
                {
                    // Among the ConditionalARMAgentBuilder calls, this is the only one that passes
                    // a third argument. Both branches therefore receive ARData first and the GL
                    // intercompany accounts table name second.
                    result.AddAgent(ConditionalARMAgentBuilder("GetARIntercompanyAccounts_FromARM", "GetARIntercompanyAccounts_FromConfig", GLServiceConstants.IntercompanyAccountsTableName));

                    break;
                }

                case "UpdateARIntercompanyAccounts":
                {
                    // Unlike the matching Get case, no extra parameter is passed, so each branch
                    // receives only ARData.
                    result.AddAgent(ConditionalARMAgentBuilder("UpdateARIntercompanyAccounts_InARM", "UpdateAPIntercompanyAccounts_InConfig"));

                    break;
                }

                case "GetARSettingsUsingTax":
                {
                    // Runs command GetARSettingsUsingTax in CRE_AR_DbCommands and stores the
                    // single value under the name ARSettingsUsingTax.
                    GetScalarDataAgent getScalarDataAgent = new GetScalarDataAgent();

                    getScalarDataAgent.CommandGroup = "CRE_AR_DbCommands";
                    getScalarDataAgent.Command = "GetARSettingsUsingTax";
                    getScalarDataAgent.ResultingObjectName = "ARSettingsUsingTax";

                    result.AddAgent(getScalarDataAgent);

                    break;
                }

                case "ARCustomersCountForCustomerId":
                {
                    // The result name CustomersCount is the same name the UniqueIDValidationAgent
                    // in GetARAllCustomers reads as its ReturnParamName. That agent calls the same
                    // command, ARCustomersCountForCustomerId.
                    GetScalarDataAgent countAgent = new GetScalarDataAgent();

                    countAgent.CommandGroup = "CRE_AR_DbCommands";
                    countAgent.Command = "ARCustomersCountForCustomerId";
                    countAgent.ResultingObjectName = "CustomersCount";

                    result.AddAgent(countAgent);

                    break;
                }

                case "GetARCustomers":
                {
                    // Built directly rather than through NewGetDataAgent, so no ParentDataSetName
                    // or InstanceName is set. GetARAllCustomers, by contrast, uses the helper and
                    // places its ARCustomers table under ARData.
                    GetDataAgent getDataAgent = new GetDataAgent();

                    getDataAgent.CommandGroup = "CRE_AR_DbCommands";
                    getDataAgent.Command = "ARCustomers";
                    getDataAgent.ResultingTableName = "ARCustomers";

                    result.AddAgent(getDataAgent);

                    break;
                }

                case "GetARAllCustomers":
                {
                    // The customer pipeline goes into its own composite, and that composite is
                    // added to result as one sub-agent. The empty check at the end therefore sees
                    // a count of one here.
                    CompositeAgent outerAgent = new CompositeAgent();

                    // Reads command ARAllCustomers into ARData.ARCustomers. Every agent added to
                    // outerAgent after this one is bound to that same data set and table.
                    outerAgent.AddAgent(NewGetDataAgent("ARAllCustomers", "ARCustomers"));

                    RowManagementAgent rowManagementAgent = new RowManagementAgent();

                    // ARM_MASTER_CUSTOMER is the source table name given to this agent, the ID
                    // validator and the event validator. A change to it has to be made in all
                    // three places, and in UpdateARAllCustomers.
                    rowManagementAgent.SourceTableName = "ARM_MASTER_CUSTOMER";
                    rowManagementAgent.DataSet = "ARData";
                    rowManagementAgent.TableName = "ARCustomers";
                    rowManagementAgent.InstanceName = "ARCustomersRowManager";
                    // The row manager is set to exclude deleted rows from ARCustomers.
                    rowManagementAgent.ManageRowDeletion = RowManagementAgent.RowDeletionManagement.ExcludeDeletedRows;

                    outerAgent.AddAgent(rowManagementAgent);

                    // Checks customer IDs against the command on AR_Entity_Commands that counts
                    // customers for an id. The same data set, table and source table names as the
                    // neighbouring agents are used.
                    UniqueIDValidationAgent idValidationAgent = new UniqueIDValidationAgent();

                    idValidationAgent.DataSetName = "ARData";
                    idValidationAgent.DataTableName = "ARCustomers";
                    idValidationAgent.Service = "AR_Entity_Commands";
                    idValidationAgent.Command = "ARCustomersCountForCustomerId";
                    // Maps column CUST of an ARCustomers row to the @customerId parameter of the
                    // count command. The count is read back under CustomersCount, the result name
                    // the ARCustomersCountForCustomerId case sets.
                    idValidationAgent.ParameterMap.Add("CUST", "@customerId");
                    idValidationAgent.ReturnParamName = "CustomersCount";
                    idValidationAgent.SourceTableName = "ARM_MASTER_CUSTOMER";

                    outerAgent.AddAgent(idValidationAgent);

                    // Constructor arguments go in the order source table, data set, table.
                    // UpdateARAllCustomers passes them in the same order to
                    // MetaDataTableValidatorAgent.
                    outerAgent.AddAgent(new MetaDataTableEventValidatorAgent("ARM_MASTER_CUSTOMER", "ARData", "ARCustomers"));

                    // Receives two field maps, one for the AB customer entity and one for its
                    // address, both targeting columns of ARData.ARCustomers. Each property read
                    // builds a new Hashtable, so this agent gets maps no other agent holds.
                    SynchronizeARABCustomersAgent syncAgent = new SynchronizeARABCustomersAgent();

                    syncAgent.DataSetName = "ARData";
                    syncAgent.DataTableName = "ARCustomers";
                    syncAgent.ABEntityToARCustomerMap = ABCustomerMap;
                    syncAgent.ABAddressToARCustomerMap = ABCustomerAddressMap;

                    outerAgent.AddAgent(syncAgent);
                    result.AddAgent(outerAgent);

                    break;
                }

                case "CreateARM":
                {
                    // Appends, in order, the CreateARM non-query, the settings initializer and two
                    // SubscriberService.Subscribe calls.
                    result.AddAgent(NewNonQueryCommandAgent("CreateARM"));
                    // InitializeARSettingsAgent calls GetAgent for GetARSettings and
                    // UpdateARSettings. Any change to those two cases therefore also changes what
                    // CreateARM runs.
                    result.AddAgent(this.InitializeARSettingsAgent);

                    // Each subscription is a Subscribe call whose inputs are fixed literals,
                    // except for the computed InterfaceID in the data-accessibility calls. Every
                    // call passes AR as SubscribingApplicationID and uwNonEmbeddedData as UseWith.
                    ServiceCallerAgent customerSubscribeToABCategorize = new ServiceCallerAgent();

                    customerSubscribeToABCategorize.InstanceName = "ARCustomerSubscribeToABCategorizeContact";
                    customerSubscribeToABCategorize.Service = "SubscriberService";
                    customerSubscribeToABCategorize.Command = "Subscribe";
                    customerSubscribeToABCategorize.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    customerSubscribeToABCategorize.InputParams.Add("InterfaceID", "{C83C3EB0-F468-4d21-88FE-1EEA370B1607}");
                    customerSubscribeToABCategorize.InputParams.Add("ClassID", "{BC03BDAB-6699-49F7-92A1-4592A62DC520}");
                    customerSubscribeToABCategorize.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    customerSubscribeToABCategorize.InputParams.Add("SubscribingApplicationID", "AR");
                    customerSubscribeToABCategorize.InputParams.Add("PublishingApplicationCategory", "{459DB7DD-ADE4-46b2-9FA9-692F46756583}");
                    customerSubscribeToABCategorize.InputParams.Add("SubscribingObjectDescription", "AR Customer Categorize");

                    result.AddAgent(customerSubscribeToABCategorize);

                    // Uses the same PublishingApplicationID as the categorize call above, but with
                    // an InterfaceID taken from a COM interop type and an empty category.
                    ServiceCallerAgent customerSubscribeToABDataAccessibilityCheck = new ServiceCallerAgent();

                    customerSubscribeToABDataAccessibilityCheck.InstanceName = "ARCustomerSubscribeToABDataAccessibilityCheck";
                    customerSubscribeToABDataAccessibilityCheck.Service = "SubscriberService";
                    customerSubscribeToABDataAccessibilityCheck.Command = "Subscribe";
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    // Guid.ToString() returns the hyphenated form without braces, and ToUpper
                    // upper-cases its hex letters. The char '{' concatenated with a string
                    // produces a string, and the closing '}' is appended the same way.
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("InterfaceID", '{' + typeof(Interop.tsMiddleLayer.ICheckDataAccessibility).GUID.ToString().ToUpper() + '}');
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("ClassID", "{AEAFE218-76B4-41F5-9B6A-4419C57FBF76}");
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("SubscribingApplicationID", "AR");
                    // An empty string is passed rather than omitting the key, so the parameter is
                    // always present in InputParams.
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("PublishingApplicationCategory", string.Empty);
                    customerSubscribeToABDataAccessibilityCheck.InputParams.Add("SubscribingObjectDescription", "AR Customer Data Compatibility");

                    result.AddAgent(customerSubscribeToABDataAccessibilityCheck);

                    break;
                }

                case "CreateARS":
                {
                    // Appends the CreateARS non-query, then four contact subscriptions. The four
                    // differ only in InstanceName, InterfaceID, ClassID,
                    // PublishingApplicationCategory and description. All share the same
                    // PublishingApplicationID, Service, Command, UseWith and
                    // SubscribingApplicationID.
                    result.AddAgent(NewNonQueryCommandAgent("CreateARS"));

                    ServiceCallerAgent contactSubscribeToABReferenceContact = new ServiceCallerAgent();

                    contactSubscribeToABReferenceContact.InstanceName = "ARContactSubscribeToABReferenceContact";
                    contactSubscribeToABReferenceContact.Service = "SubscriberService";
                    contactSubscribeToABReferenceContact.Command = "Subscribe";
                    contactSubscribeToABReferenceContact.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    contactSubscribeToABReferenceContact.InputParams.Add("InterfaceID", "{26CF969E-80D1-49a9-A17A-20EDD2C44ADF}");
                    contactSubscribeToABReferenceContact.InputParams.Add("ClassID", "{054BFC50-0C20-444E-894E-4AB1615FAD84}");
                    contactSubscribeToABReferenceContact.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    contactSubscribeToABReferenceContact.InputParams.Add("SubscribingApplicationID", "AR");
                    contactSubscribeToABReferenceContact.InputParams.Add("PublishingApplicationCategory", string.Empty);
                    contactSubscribeToABReferenceContact.InputParams.Add("SubscribingObjectDescription", "AR Reference Contact Data");

                    result.AddAgent(contactSubscribeToABReferenceContact);

                    ServiceCallerAgent contactSubscribeToABDuplicateContact = new ServiceCallerAgent();

                    contactSubscribeToABDuplicateContact.InstanceName = "ARContactSubscribeToABDuplicateContact";
                    contactSubscribeToABDuplicateContact.Service = "SubscriberService";
                    contactSubscribeToABDuplicateContact.Command = "Subscribe";
                    contactSubscribeToABDuplicateContact.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    contactSubscribeToABDuplicateContact.InputParams.Add("InterfaceID", "{04F288FD-3CA3-4b9d-AE50-59D28FFE3502}");
                    contactSubscribeToABDuplicateContact.InputParams.Add("ClassID", "{A5D9074E-9627-4944-B6DA-20EEF9671181}");
                    contactSubscribeToABDuplicateContact.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    contactSubscribeToABDuplicateContact.InputParams.Add("SubscribingApplicationID", "AR");
                    contactSubscribeToABDuplicateContact.InputParams.Add("PublishingApplicationCategory", string.Empty);
                    contactSubscribeToABDuplicateContact.InputParams.Add("SubscribingObjectDescription", "AR Duplicate Contact Data");

                    result.AddAgent(contactSubscribeToABDuplicateContact);

                    // This is the only one of the four contact subscriptions with a non-empty
                    // PublishingApplicationCategory. It shares its InterfaceID literal with the
                    // customer categorize call in CreateARM.
                    ServiceCallerAgent contactSubscribeToABCategorize = new ServiceCallerAgent();

                    contactSubscribeToABCategorize.InstanceName = "ARContactSubscribeToABCategorizeContact";
                    contactSubscribeToABCategorize.Service = "SubscriberService";
                    contactSubscribeToABCategorize.Command = "Subscribe";
                    contactSubscribeToABCategorize.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    contactSubscribeToABCategorize.InputParams.Add("InterfaceID", "{C83C3EB0-F468-4d21-88FE-1EEA370B1607}");
                    contactSubscribeToABCategorize.InputParams.Add("ClassID", "{F1EE6179-4478-4DA2-99FA-501C4010438B}");
                    contactSubscribeToABCategorize.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    contactSubscribeToABCategorize.InputParams.Add("SubscribingApplicationID", "AR");
                    contactSubscribeToABCategorize.InputParams.Add("PublishingApplicationCategory", "{1E87366E-3901-4d1a-A551-CF0DB2B8A599}");
                    contactSubscribeToABCategorize.InputParams.Add("SubscribingObjectDescription", "AR Contact Categorize");

                    result.AddAgent(contactSubscribeToABCategorize);

                    ServiceCallerAgent contactSubscribeToABDataAccessibilityCheck = new ServiceCallerAgent();

                    contactSubscribeToABDataAccessibilityCheck.InstanceName = "ARContactSubscribeToABDataAccessibilityCheck";
                    contactSubscribeToABDataAccessibilityCheck.Service = "SubscriberService";
                    contactSubscribeToABDataAccessibilityCheck.Command = "Subscribe";
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("PublishingApplicationID", "{5E986E7E-85A2-4f97-A009-C9A517516C2B}");
                    // InterfaceID is computed from the interop interface GUID exactly as in the
                    // CreateARM case; only ClassID and the description differ from that call.
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("InterfaceID", '{' + typeof(Interop.tsMiddleLayer.ICheckDataAccessibility).GUID.ToString().ToUpper() + '}');
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("ClassID", "{3A6F9C2B-B3BB-4D04-81EA-48C6F5859DCD}");
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("UseWith", "uwNonEmbeddedData");
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("SubscribingApplicationID", "AR");
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("PublishingApplicationCategory", string.Empty);
                    contactSubscribeToABDataAccessibilityCheck.InputParams.Add("SubscribingObjectDescription", "AR Contact Data Compatibility");

                    result.AddAgent(contactSubscribeToABDataAccessibilityCheck);

                    break;
                }

                case "CreateARV":
                {
                    // Appends the CreateARV non-query, then two messages to the EVENT board, one
                    // per MessageId. Both use the MessageSubscription protocol.
                    result.AddAgent(NewNonQueryCommandAgent("CreateARV"));

                    DesktopMessageBoardCommandAgent pviewNotification = new DesktopMessageBoardCommandAgent();

                    pviewNotification.MessageBoardName = "EVENT";
                    pviewNotification.Message = "<MessageTypeDescriptor MessageId='TaskInfo.Changed.AR.PVIEW' />";
                    pviewNotification.MessagingProtocol = DesktopMessageBoardCommandAgent.MessagingProtocols.MessageSubscription;

                    result.AddAgent(pviewNotification);

                    DesktopMessageBoardCommandAgent mviewNotification = new DesktopMessageBoardCommandAgent();

                    mviewNotification.MessageBoardName = "EVENT";
                    mviewNotification.Message = "<MessageTypeDescriptor MessageId='TaskInfo.Changed.AR.MVIEW' />";
                    mviewNotification.MessagingProtocol = DesktopMessageBoardCommandAgent.MessagingProtocols.MessageSubscription;

                    result.AddAgent(mviewNotification);

                    break;
                }

                case "GetARSettings":
                {
                    // Reads command ARSettings into ARData.ARSettings, then validates it against
                    // source table ARM_MASTER_AR_SETTINGS. The validator's table name must equal
                    // the table name given to the reader.
                    result.AddAgent(NewGetDataAgent("ARSettings", "ARSettings"));
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent("ARSettings"));

                    break;
                }

                case "UpdateARSettings":
                {
                    // Validation is added before the update. In the Get cases the event validator
                    // comes after the read. Every Update case in this switch keeps this
                    // validator-first order.
                    result.AddAgent(ARMasterARSettingsValidatorAgent("ARSettings"));
                    result.AddAgent(NewUpdateDataAgent("ARSettings", "ARSettings"));

                    // After the update, a FileIO.WriteHeader.ARM message is posted to the EVENT
                    // board with the MessageSubscription protocol.
                    DesktopMessageBoardCommandAgent headerUpdateNotification = new DesktopMessageBoardCommandAgent();

                    headerUpdateNotification.MessageBoardName = "EVENT";
                    headerUpdateNotification.Message = "<MessageTypeDescriptor MessageId='FileIO.WriteHeader.ARM' />";
                    headerUpdateNotification.MessagingProtocol = DesktopMessageBoardCommandAgent.MessagingProtocols.MessageSubscription;

                    result.AddAgent(headerUpdateNotification);

                    break;
                }

                case "PrefillARGLAccountsFromConfiguration":
                {
                    // Fills ARData.ARGLAccounts from the DefaultAccounts view and the
                    // GLBaseAccounts table. ARGLAccountMap pairs each AR account name with a
                    // settings column, and a new map is built for this agent.
                    PrefillHeaderBaseAccountsAgent agent = new PrefillHeaderBaseAccountsAgent();

                    agent.DataMapper = ARGLAccountMap;
                    agent.DataSetName = "ARData";
                    agent.DataTableName = "ARGLAccounts";
                    agent.DataViewName = "DefaultAccounts";
                    agent.GLBaseAccountsDataTableName = "GLBaseAccounts";

                    result.AddAgent(agent);
                    
                    break;
                }

                case "UpdateARAllCustomers":
                {
                    // The counterpart of GetARAllCustomers, using the same source table, data set
                    // and table. The validator goes ahead of the update command ARAllCustomers.
                    result.AddAgent(new MetaDataTableValidatorAgent("ARM_MASTER_CUSTOMER", "ARData", "ARCustomers"));
                    result.AddAgent(NewUpdateDataAgent("ARAllCustomers", "ARCustomers"));

                    break;
                }

                case "GetARInvoiceOutstandingBalance":
                {
                    // Runs AROutstandingBalanceForInvoice and stores the scalar under
                    // ARInvoiceOutstandingBalance. Here the command name differs from the agent
                    // id.
                    GetScalarDataAgent outstandingBalanceAgent = new GetScalarDataAgent();

                    outstandingBalanceAgent.CommandGroup = "CRE_AR_DbCommands";
                    outstandingBalanceAgent.Command = "AROutstandingBalanceForInvoice";
                    outstandingBalanceAgent.ResultingObjectName = "ARInvoiceOutstandingBalance";

                    result.AddAgent(outstandingBalanceAgent);

                    break;
                }

                case "GetARInvoiceExists":
                {
                    // Runs ARInvoiceExists and stores the scalar under ARInvoiceCount.
                    GetScalarDataAgent invoiceExistsAgent = new GetScalarDataAgent();

                    invoiceExistsAgent.CommandGroup = "CRE_AR_DbCommands";
                    invoiceExistsAgent.Command = "ARInvoiceExists";
                    invoiceExistsAgent.ResultingObjectName = "ARInvoiceCount";

                    result.AddAgent(invoiceExistsAgent);

                    break;
                }

                case "GetARGLAccounts_FromARM":
                {                    
                    // Named as the success command by GetARGLAccounts and as the GetCommand of
                    // UpdateAPGLAccounts_InConfig. It reads command ARGLAccounts into
                    // ARData.ARGLAccounts.
                    GetDataAgent getAccountsAgent = new GetDataAgent();

                    getAccountsAgent.CommandGroup = "CRE_AR_DbCommands";
                    getAccountsAgent.Command = "ARGLAccounts";
                    getAccountsAgent.ParentDataSetName = "ARData";
                    getAccountsAgent.ResultingTableName = "ARGLAccounts";

                    result.AddAgent(getAccountsAgent);
                    // Passing the reader's own ResultingTableName keeps the validator bound to the
                    // table the reader fills.
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(getAccountsAgent.ResultingTableName));

                    break;
                }

                case "GetARGLAccounts_FromConfig":
                {
                    // Loads 19 columns of ARM_MASTER_AR_SETTINGS into ARData.ARGLAccounts. All 15
                    // column names used as values in ARGLAccountMap are among them, along with
                    // SFCS, SDEFPRE, SFCACT and SUARACT.
                    CustomFileConfigLoaderAgent agent = new CustomFileConfigLoaderAgent();
                    agent.SourceTableName = "ARM_MASTER_AR_SETTINGS";

                    agent.Columns.AddRange(new string[] { 
                    "SFCS", 
                    "SDEFPRE",
                    "STBACT",
                    "SFCACT",
                    "SMRACT",
                    "SWOACT",
                    "SBDACT",
                    "SUCRACT",
                    "SUCHACT",
                    "SREFACT",
                    "SNSFACT",
                    "SFWOACT",
                    "SARACT",
                    "SRRACT",
                    "SUPACT",
                    "SOBLACT",
                    "SUPRACT",
                    "SUARACT",
                    "SRBACT"});

                    agent.DataSetName = "ARData";
                    agent.DataTableName = "ARGLAccounts";
                    agent.FileAbbreviation = "ARM";
                    agent.UpdateID = "ARGLAccounts";
                    agent.DomainServiceDataSetName = "ARData";
                    agent.DomainServiceDataTableName = "ARGLAccounts";

                    result.AddAgent(agent);
                    // The finance-charge default agent sits between the loader and the event
                    // validator and takes no settings here.
                    result.AddAgent(new ARSetupDefaultFinanceChargeSettingAgent());
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(agent.DataTableName));

                    break;
                }

                case "UpdateARGLAccounts_InARM":
                {
                    // The update agent is created first but added after its validator. The
                    // AddAgent calls set the sub-agent order, and they put validation first.
                    UpdateFromDataTableAgent updateAccountsAgent = new UpdateFromDataTableAgent();

                    updateAccountsAgent.CommandGroup = "CRE_AR_DbCommands";
                    updateAccountsAgent.Command = "ARGLAccounts";
                    updateAccountsAgent.DataSetName = "ARData";
                    updateAccountsAgent.DataTableName = "ARGLAccounts";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updateAccountsAgent.DataTableName));
                    result.AddAgent(updateAccountsAgent);                    
                    
                    break;
                }

                case "UpdateAPGLAccounts_InConfig":
                {
                    // Named as the failure command by UpdateARGLAccounts. Its GetCommand and
                    // UpdateCommand name the _FromARM and _InARM cases of this switch on
                    // AR_Entity_Commands. It uses the same ARData and ARGLAccounts names
                    // throughout.
                    CustomFileConfigUpdaterAgent updateAccountsAgent = new CustomFileConfigUpdaterAgent();

                    updateAccountsAgent.DataSetName = "ARData";
                    updateAccountsAgent.DataTableName = "ARGLAccounts";
                    updateAccountsAgent.FileAbbreviation = "ARM";
                    updateAccountsAgent.UpdateID = "ARGLAccounts";
                    updateAccountsAgent.DomainServiceName = "AR_Entity_Commands";
                    updateAccountsAgent.GetCommand = "GetARGLAccounts_FromARM";
                    updateAccountsAgent.UpdateCommand = "UpdateARGLAccounts_InARM";
                    updateAccountsAgent.DomainServiceDataSetName = "ARData";
                    updateAccountsAgent.DomainServiceDataTableName = "ARGLAccounts";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updateAccountsAgent.DataTableName));
                    result.AddAgent(updateAccountsAgent);

                    break;
                }

                case "GetARAccountingPeriods_FromARM":
                {
                    // Named as the success command by GetARAccountingPeriods and as the GetCommand
                    // of UpdateAPAccountingPeriods_InConfig. It reads command ARAccountingPeriods
                    // into ARData.
                    GetDataAgent getPeriodsAgent = new GetDataAgent();

                    getPeriodsAgent.CommandGroup = "CRE_AR_DbCommands";
                    getPeriodsAgent.Command = "ARAccountingPeriods";
                    getPeriodsAgent.ParentDataSetName = "ARData";
                    getPeriodsAgent.ResultingTableName = "ARAccountingPeriods";

                    result.AddAgent(getPeriodsAgent);
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(getPeriodsAgent.ResultingTableName));

                    break;
                }

                case "GetARAccountingPeriods_FromConfig":
                {
                    // The periods config loader reads a single column, SYED, from
                    // ARM_MASTER_AR_SETTINGS. That is the column the propagate agent in
                    // GetARAccountingPeriods fills from the GL fiscal-year-end value.
                    CustomFileConfigLoaderAgent agent = new CustomFileConfigLoaderAgent();
                    agent.SourceTableName = "ARM_MASTER_AR_SETTINGS";

                    agent.Columns.Add("SYED");

                    agent.DataSetName = "ARData";
                    agent.DataTableName = "ARAccountingPeriods";
                    agent.FileAbbreviation = "ARM";
                    agent.UpdateID = "ARAccountingPeriods";
                    agent.DomainServiceDataSetName = "ARData";
                    agent.DomainServiceDataTableName = "ARAccountingPeriods";

                    result.AddAgent(agent);
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(agent.DataTableName));

                    break;
                }

                case "UpdateARAccountingPeriods_InARM":
                {
                    // The success command of UpdateARAccountingPeriods and the UpdateCommand of
                    // the config updater below. Validation is added ahead of the write.
                    UpdateFromDataTableAgent updatePeriodsAgent = new UpdateFromDataTableAgent();

                    updatePeriodsAgent.CommandGroup = "CRE_AR_DbCommands";
                    updatePeriodsAgent.Command = "ARAccountingPeriods";
                    updatePeriodsAgent.DataSetName = "ARData";
                    updatePeriodsAgent.DataTableName = "ARAccountingPeriods";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updatePeriodsAgent.DataTableName));
                    result.AddAgent(updatePeriodsAgent);                    
                    
                    break;
                }

                case "UpdateAPAccountingPeriods_InConfig":
                {
                    // Named as the failure command by UpdateARAccountingPeriods. It points back at
                    // the _FromARM and _InARM period cases of this switch for its get and update
                    // commands.
                    CustomFileConfigUpdaterAgent updatePeriodsAgent = new CustomFileConfigUpdaterAgent();

                    updatePeriodsAgent.DataSetName = "ARData";
                    updatePeriodsAgent.DataTableName = "ARAccountingPeriods";
                    updatePeriodsAgent.FileAbbreviation = "ARM";
                    updatePeriodsAgent.UpdateID = "ARAccountingPeriods";
                    updatePeriodsAgent.DomainServiceName = "AR_Entity_Commands";
                    updatePeriodsAgent.GetCommand = "GetARAccountingPeriods_FromARM";
                    updatePeriodsAgent.UpdateCommand = "UpdateARAccountingPeriods_InARM";
                    updatePeriodsAgent.DomainServiceDataSetName = "ARData";
                    updatePeriodsAgent.DomainServiceDataTableName = "ARAccountingPeriods";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updatePeriodsAgent.DataTableName));
                    result.AddAgent(updatePeriodsAgent);

                    break;
                }

                case "GetARIntercompanyAccounts_FromARM":
                {                    
                    // Named as the success command by GetARIntercompanyAccounts. After the read
                    // and validation, it marks the two GL intercompany base account columns
                    // read-only.
                    GetDataAgent getAccountsAgent = new GetDataAgent();

                    getAccountsAgent.CommandGroup = "CRE_AR_DbCommands";
                    getAccountsAgent.Command = "ARIntercompanyAccounts";
                    getAccountsAgent.ParentDataSetName = "ARData";
                    getAccountsAgent.ResultingTableName = "ARIntercompanyAccounts";

                    result.AddAgent(getAccountsAgent);
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(getAccountsAgent.ResultingTableName));

                    // No DataSetWorkingSetName is set here, unlike the ARData read-only agents;
                    // only the GL intercompany table name is given.
                    ReadOnlyColumnsAgent agent = new ReadOnlyColumnsAgent();
                    agent.DataTableName = GLServiceConstants.IntercompanyAccountsTableName;
                    agent.ReadOnlyColumns.Add(GLServiceConstants.IntercompanyPayableBaseAccount);
                    agent.ReadOnlyColumns.Add(GLServiceConstants.IntercompanyReceivableBaseAccount);
                    
                    result.AddAgent(agent);

                    break;
                }

                case "GetARIntercompanyAccounts_FromConfig":
                {
                    // Loads STOACT and SFRMACT from ARM_MASTER_AR_SETTINGS into
                    // ARData.ARIntercompanyAccounts, validates the table, and then propagates GL
                    // values into the same two columns.
                    CustomFileConfigLoaderAgent agent = new CustomFileConfigLoaderAgent();
                    agent.SourceTableName = "ARM_MASTER_AR_SETTINGS";

                    agent.Columns.AddRange(new string[] { 
                    "STOACT",
                    "SFRMACT"});

                    agent.DataSetName = "ARData";
                    agent.DataTableName = "ARIntercompanyAccounts";
                    agent.FileAbbreviation = "ARM";
                    agent.UpdateID = "ARIntercompanyAccounts";
                    agent.DomainServiceDataSetName = "ARData";
                    agent.DomainServiceDataTableName = "ARIntercompanyAccounts";

                    result.AddAgent(agent);
                    result.AddAgent(ARMasterARSettingsEventValidatorAgent(agent.DataTableName));

                    // Keys are the GL payable and receivable base account constants, and values
                    // are the AR columns STOACT and SFRMACT, the same two columns the loader
                    // reads.
                    Hashtable map = new Hashtable();

                    map[GLServiceConstants.IntercompanyPayableBaseAccount] = "STOACT";
                    map[GLServiceConstants.IntercompanyReceivableBaseAccount] = "SFRMACT";

                    TableColumnFieldPropagateAgent propagateAgent = new TableColumnFieldPropagateAgent();

                    // The source is the GL intercompany accounts table, which is also the third
                    // argument the GetARIntercompanyAccounts conditional passes to its branches.
                    propagateAgent.SourceDataTableName = GLServiceConstants.IntercompanyAccountsTableName;
                    propagateAgent.DestinationDataSetWorkingSetName = "ARData";
                    propagateAgent.DestinationDataTableName = "ARIntercompanyAccounts";
                    propagateAgent.ColumnMappingTable = map;

                    result.AddAgent(propagateAgent);

                    break;
                }

                case "UpdateARIntercompanyAccounts_InARM":
                {
                    // The success command of UpdateARIntercompanyAccounts and the UpdateCommand of
                    // the config updater below.
                    UpdateFromDataTableAgent updateAccountsAgent = new UpdateFromDataTableAgent();

                    updateAccountsAgent.CommandGroup = "CRE_AR_DbCommands";
                    updateAccountsAgent.Command = "ARIntercompanyAccounts";
                    updateAccountsAgent.DataSetName = "ARData";
                    updateAccountsAgent.DataTableName = "ARIntercompanyAccounts";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updateAccountsAgent.DataTableName));
                    result.AddAgent(updateAccountsAgent);
                    
                    break;
                }

                case "UpdateAPIntercompanyAccounts_InConfig":
                {
                    // Named as the failure command by UpdateARIntercompanyAccounts. Its GetCommand
                    // and UpdateCommand are the _FromARM and _InARM intercompany cases of this
                    // switch.
                    CustomFileConfigUpdaterAgent updateAccountsAgent = new CustomFileConfigUpdaterAgent();

                    updateAccountsAgent.DataSetName = "ARData";
                    updateAccountsAgent.DataTableName = "ARIntercompanyAccounts";
                    updateAccountsAgent.FileAbbreviation = "ARM";
                    updateAccountsAgent.UpdateID = "ARIntercompanyAccounts";
                    updateAccountsAgent.DomainServiceName = "AR_Entity_Commands";
                    updateAccountsAgent.GetCommand = "GetARIntercompanyAccounts_FromARM";
                    updateAccountsAgent.UpdateCommand = "UpdateARIntercompanyAccounts_InARM";
                    updateAccountsAgent.DomainServiceDataSetName = "ARData";
                    updateAccountsAgent.DomainServiceDataTableName = "ARIntercompanyAccounts";

                    result.AddAgent(ARMasterARSettingsValidatorAgent(updateAccountsAgent.DataTableName));
                    result.AddAgent(updateAccountsAgent);
                    
                    break;
                }

                case "ReadOnlyARAccountingPeriods":
                {
                    // Named by the ART conditional in GetARAccountingPeriods. It locks SYED in
                    // ARData.ARAccountingPeriods first, then the GL fiscal-year-end column.
                    ReadOnlyColumnsAgent agent = new ReadOnlyColumnsAgent();
                    agent.DataSetWorkingSetName = "ARData";
                    agent.DataTableName = "ARAccountingPeriods";
                    agent.ReadOnlyColumns.Add("SYED");
                    
                    result.AddAgent(agent);

                    // This second agent names only the GL table and sets no data set working set
                    // name.
                    ReadOnlyColumnsAgent agent2 = new ReadOnlyColumnsAgent();
                    agent2.DataTableName = GLServiceConstants.AccountingPeriodTableName;
                    agent2.ReadOnlyColumns.Add(GLServiceConstants.FiscalYearEnd);
                    
                    result.AddAgent(agent2);                   

                    break;
                }

                case "ReadOnlyARIntercompanyAccounts":
                {
                    // Locks the AR intercompany columns STOACT and SFRMACT in ARData, then the
                    // matching GL payable and receivable base account columns.
                    ReadOnlyColumnsAgent agent = new ReadOnlyColumnsAgent();
                    agent.DataSetWorkingSetName = "ARData";
                    agent.DataTableName = "ARIntercompanyAccounts";
                    agent.ReadOnlyColumns.Add("STOACT");
                    agent.ReadOnlyColumns.Add("SFRMACT");

                    result.AddAgent(agent);

                    // Mirrors the GL-side agent added in GetARIntercompanyAccounts_FromARM, with
                    // the same table and two columns.
                    ReadOnlyColumnsAgent agent2 = new ReadOnlyColumnsAgent();
                    agent2.DataTableName = GLServiceConstants.IntercompanyAccountsTableName;
                    agent2.ReadOnlyColumns.Add(GLServiceConstants.IntercompanyPayableBaseAccount);
                    agent2.ReadOnlyColumns.Add(GLServiceConstants.IntercompanyReceivableBaseAccount);

                    result.AddAgent(agent2);

                    break;
                }
            }

            // Every case above adds at least one agent. So an empty composite means agentId
            // matched no case, and the caller gets null instead of an agent that does nothing.
            if (result.SubAgents.Count == 0)
            {
                result = null;
            }

            return result;
        }

        /// <summary>
        /// Sets both InstanceName and Command to command, and binds the result table under ARData.
        /// For example, NewGetDataAgent("ARAllCustomers", "ARCustomers") runs command
        /// ARAllCustomers and names the resulting table ARCustomers.
        /// </summary>
        private static IAgent NewGetDataAgent(string command, string tableName)
        {
            GetDataAgent result = new GetDataAgent();

            result.InstanceName = command;
            result.CommandGroup = "CRE_AR_DbCommands";
            result.Command = command;
            result.ParentDataSetName = "ARData";
            result.ResultingTableName = tableName;

            return result;
        }

        /// <summary>
        /// Writes ARData's tableName table through command in CRE_AR_DbCommands. Command and
        /// InstanceName share the same string, as in NewGetDataAgent.
        /// </summary>
        private static IAgent NewUpdateDataAgent(string command, string tableName)
        {
            UpdateFromDataTableAgent result = new UpdateFromDataTableAgent();

            result.InstanceName = command;
            result.CommandGroup = "CRE_AR_DbCommands";
            result.Command = command;
            result.DataSetName = "ARData";
            result.DataTableName = tableName;

            return result;
        }

        /// <summary>
        /// Wraps a CRE_AR_DbCommands command that takes no table. It is used for the CreateARM,
        /// CreateARS and CreateARV steps.
        /// </summary>
        private static IAgent NewNonQueryCommandAgent(string command)
        {
            ExecuteNonQueryCommandAgent result = new ExecuteNonQueryCommandAgent();

            result.InstanceName = command;
            result.CommandGroup = "CRE_AR_DbCommands";
            result.Command = command;

            return result;
        }

        /// <summary>
        /// Event validator bound to ARM_MASTER_AR_SETTINGS and an ARData table. The Get cases add
        /// it after the agent that fills that table.
        /// </summary>
        private static IAgent ARMasterARSettingsEventValidatorAgent(string sTableName)
        {   
            MetaDataTableEventValidatorAgent agent = new MetaDataTableEventValidatorAgent();

            agent.DataSetName = "ARData";
            agent.DataTableName = sTableName;
            agent.SourceTableName = "ARM_MASTER_AR_SETTINGS";

            return agent;
        }

        /// <summary>
        /// Plain validator bound to ARM_MASTER_AR_SETTINGS and an ARData table. The Update cases
        /// add it before the agent that writes that table.
        /// </summary>
        private static IAgent ARMasterARSettingsValidatorAgent(string sTableName)
        {   
            MetaDataTableValidatorAgent agent = new MetaDataTableValidatorAgent();

            agent.DataSetName = "ARData";
            agent.DataTableName = sTableName;
            agent.SourceTableName = "ARM_MASTER_AR_SETTINGS";

            return agent;
        }

        /// <summary>
        /// Passes string.Empty so the Length checks in the three-argument overload skip the extra
        /// parameter, and each branch receives only ARData.
        /// </summary>
        private static IAgent ConditionalARMAgentBuilder(string internalFileCommand, string internalConfigCommand)
        {
            return ConditionalARMAgentBuilder(internalFileCommand, internalConfigCommand, string.Empty);
        }

        /// <summary>
        /// Builds one ConditionalServiceCallerAgent whose success and failure calls both go to
        /// AR_Entity_Commands, with ARData as input and return. Only the command differs between
        /// the two branches. The extra parameter name must not be null, because its Length is read
        /// directly.
        /// </summary>
        private static IAgent ConditionalARMAgentBuilder(string internalFileCommand, string internalConfigCommand, string additionalInputParamName)
        {
            ConditionalServiceCallerAgent agent = new ConditionalServiceCallerAgent();

            // Asks DataFolderConfigurationService FileExists about filename "master" with
            // extension "ARM". The FileExists return value is then compared with the string
            // "true".
            agent.Service = "DataFolderConfigurationService";
            agent.Command = "FileExists";
            agent.InputParams.Add("@filename", "master");
            agent.InputParams.Add("@extension", "ARM");

            agent.ConditionalReturnParamName = "FileExists";
            agent.ConditionSuccessValue = "true";
            agent.OnSuccess.Service = "AR_Entity_Commands";
            agent.OnSuccess.Command = internalFileCommand;
            // YOU MUST enforce the order here...
            agent.OnSuccess.InputParamNames.Add("ARData");

            // The optional name goes second, after ARData. With string.Empty the list stays at one
            // entry.
            if (additionalInputParamName.Length > 0)
            {
                agent.OnSuccess.InputParamNames.Add(additionalInputParamName);
            }

            // ...and here
            agent.OnSuccess.ReturnParams.Add("ARData");
            // The failure call mirrors the success call's input and return lists exactly. Any
            // change to one branch's parameters has to be repeated here.
            agent.OnFailure.Service = "AR_Entity_Commands";
            agent.OnFailure.Command = internalConfigCommand;
            // ...and here
            agent.OnFailure.InputParamNames.Add("ARData");

            if (additionalInputParamName.Length > 0)
            {
                agent.OnFailure.InputParamNames.Add(additionalInputParamName);
            }

            // ...and here
            agent.OnFailure.ReturnParams.Add("ARData");

            return agent;
        }

        /// <summary>
        /// Like ConditionalARMAgentBuilder, but it checks filename "current" with extension "ART"
        /// and configures only the success call. The extra parameter is skipped when it is null or
        /// empty.
        /// </summary>
        private static IAgent ConditionalARTAgentBuilder(string sSuccessCommand, string sInputParamName)
        {
            ConditionalServiceCallerAgent agent = new ConditionalServiceCallerAgent();

            agent.Service = "DataFolderConfigurationService";
            agent.Command = "FileExists";
            agent.InputParams.Add("@filename", "current");
            agent.InputParams.Add("@extension", "ART");

            agent.ConditionalReturnParamName = "FileExists";
            agent.ConditionSuccessValue = "true";
            agent.OnSuccess.Service = "AR_Entity_Commands";
            agent.OnSuccess.Command = sSuccessCommand;
            // YOU MUST enforce the order here...
            agent.OnSuccess.InputParamNames.Add("ARData");

            // Null and empty are both treated as "no extra parameter", so ARData stays the only
            // input name.
            if (sInputParamName != null && sInputParamName.Length > 0)
            {
                agent.OnSuccess.InputParamNames.Add(sInputParamName);
            }

            // ...and here
            agent.OnSuccess.ReturnParams.Add("ARData");

            return agent;
        }

        /// <summary>
        /// Each read builds a new three-step composite. It calls GetAgent("GetARSettings"), then
        /// adds an ARMSettingsInitializerAgent, then calls GetAgent("UpdateARSettings"). Neither
        /// GetAgent call returns null, because both cases add agents.
        /// </summary>
        private IAgent InitializeARSettingsAgent
        {
            get
            {
                CompositeAgent result = new CompositeAgent();

                result.InstanceName = "InitializeARSettings";
                result.AddAgent(this.GetAgent("GetARSettings"));
                result.AddAgent(new ARMSettingsInitializerAgent());
                result.AddAgent(this.GetAgent("UpdateARSettings"));

                return result;
            }
        }

        /// <summary>
        /// Fifteen entries map AR account names to ARM settings columns; two keys carry a _CASH
        /// suffix. Every value is also in the GetARGLAccounts_FromConfig column list. A new
        /// Hashtable is built per read, so changes made by one agent do not reach another.
        /// </summary>
        private static Hashtable ARGLAccountMap
        {
            get
            {
                Hashtable dataMap = new Hashtable();

                dataMap["ARAccountsReceivable"] = "SARACT";
                dataMap["ARBadDebt"] = "SBDACT";
                dataMap["ARCustomerCashReceipts"] = "SUPACT";
                dataMap["ARCustomerCashReceipts_CASH"] = "SUPRACT";
                dataMap["ARCustomerCharges"] = "SUCHACT";
                dataMap["ARCustomerCredit"] = "SUCRACT";
                dataMap["ARFinanceChargeWriteOff"] = "SFWOACT";
                dataMap["ARMiscReceipts"] = "SMRACT";
                dataMap["ARNsfBankCharge"] = "SNSFACT";
                dataMap["AROverbilledRetainage"] = "SOBLACT";
                dataMap["AROverbilledRetainage_CASH"] = "SRBACT";
                dataMap["ARRefund"] = "SREFACT";
                dataMap["ARRetainageReceivable"] = "SRRACT";
                dataMap["ARTotalBilled"] = "STBACT";
                dataMap["ARWriteOff"] = "SWOACT";

                return dataMap;
            }
        }

        /// <summary>
        /// Four AB customer entity fields map to ARData.ARCustomers columns. The map is built fresh
        /// on each read and passed to the synchronize agent in GetARAllCustomers.
        /// </summary>
        private static Hashtable ABCustomerMap
        {
            get
            {
                Hashtable customerFieldMap = new Hashtable();

                // AB Customer Entity             ===>     AR Customer (ARData.ARCustomers)
                customerFieldMap["ID"] = "CCOMPID";
                customerFieldMap["Name"] = "CNAME";
                customerFieldMap["PrimaryPhone"] = "CPHONE";
                customerFieldMap["PrimaryFax"] = "CFAX";

                return customerFieldMap;
            }
        }

        /// <summary>
        /// Seven AB address fields map to ARData.ARCustomers columns, built fresh per read.
        /// Together with ABCustomerMap, it tells the synchronize agent which customer columns to
        /// fill from AB data.
        /// </summary>
        private static Hashtable ABCustomerAddressMap
        {
            get
            {
                Hashtable customerAddressFieldMap = new Hashtable();

                // AB Customer Address            ===>     AR Customer Address (ARData.ARCustomers)
                customerAddressFieldMap["Address1"] = "CADD1";
                customerAddressFieldMap["Address2"] = "CADD2";
                customerAddressFieldMap["Address3"] = "CADD3";
                customerAddressFieldMap["Address4"] = "CADD4";
                customerAddressFieldMap["City"] = "CCITY";
                customerAddressFieldMap["State"] = "CSTATE";
                customerAddressFieldMap["PostalCode"] = "CZIP";

                return customerAddressFieldMap;
            }
        }
    }
}
