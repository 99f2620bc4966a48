#pragma warning disable 1591

namespace GlobalSearchWindowServiceGARMENIXResources {
    /// <summary>
    ///    Strongly-typed string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class HPResx {
        /// <summary>
        /// Holds the cached manager. It stays null until the ResourceManager getter first runs and
        /// is never reset, so every later lookup reuses the same instance and the resource sets it
        /// has already loaded.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed as the culture to every GetString call. It starts null, and ResourceManager
        /// treats a null culture as the current thread's CurrentUICulture, so until Culture is set
        /// the lookup language depends on which thread reads the property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot create instances. The
        /// class has no instance members, so an instance would serve no purpose. The attribute
        /// keeps the analysis rule about uncalled private code from flagging this constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal HPResx() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            // Only the first read builds the manager; every later read returns the instance
            // already stored in resourceMan.
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the namespace-qualified name of the embedded
                    // .resources file in this assembly. If the class, the namespace or the
                    // resource file is renamed without the others, the manager finds no neutral
                    // resources, and the first GetString call throws
                    // MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GlobalSearchWindowServiceGARMENIXResources.HPResx", typeof(HPResx).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                // Returns null until a caller assigns a culture, which means lookups currently use
                // each thread's CurrentUICulture.
                return resourceCulture;
            }
            set {
                // Because the field is static, the new value applies on all threads to every
                // property read after this assignment. Assigning null restores per-thread lookup.
                // Example: with Culture set to fr-CA, a read of HP searches fr-CA resources first,
                // then fr, then the neutral resources embedded in this assembly.
                resourceCulture = value;
            }
        }
        
        public static string HP {
            get {
                // Looks up the key "HP" using the chosen culture and its fallback chain. GetString
                // returns null when no culture in that chain holds the key, so callers get null
                // rather than an exception for an absent entry.
                return ResourceManager.GetString("HP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key is a string literal separate from the property name. Renaming the property
        /// leaves the lookup unchanged, but editing the literal without renaming the matching .resx
        /// entry makes the property return null.
        /// </summary>
        public static string HPCTP {
            get {
                return ResourceManager.GetString("HPCTP", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the keys that start with hpctpcustomer: the bare key, keys that add an underscore
        /// suffix, and one that adds path. Each is a separate resource entry, and nothing here
        /// builds one key from another.
        /// </summary>
        public static string hpctpcustomer {
            get {
                return ResourceManager.GetString("hpctpcustomer", resourceCulture);
            }
        }
        
        public static string hpctpcustomer_ctppaym {
            get {
                return ResourceManager.GetString("hpctpcustomer_ctppaym", resourceCulture);
            }
        }
        
        public static string hpctpcustomer_id {
            get {
                return ResourceManager.GetString("hpctpcustomer_id", resourceCulture);
            }
        }
        
        public static string hpctpcustomer_optcust {
            get {
                return ResourceManager.GetString("hpctpcustomer_optcust", resourceCulture);
            }
        }

        /// <summary>
        /// Returns the resource text as stored. This class does no check, trimming or combining on
        /// the value.
        /// </summary>
        public static string hpctpcustomerpath {
            get {
                return ResourceManager.GetString("hpctpcustomerpath", resourceCulture);
            }
        }

        /// <summary>
        /// No underscore-suffixed keys with this prefix appear in this class, unlike the
        /// neighbouring groups.
        /// </summary>
        public static string hpctpinvoicepayhist {
            get {
                return ResourceManager.GetString("hpctpinvoicepayhist", resourceCulture);
            }
        }

        public static string hpctpinvoicetrans {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans", resourceCulture);
            }
        }
        
        public static string hpctpinvoicetrans_amount {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans_amount", resourceCulture);
            }
        }
        
        public static string hpctpinvoicetrans_duedate {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans_duedate", resourceCulture);
            }
        }
        
        public static string hpctpinvoicetrans_idcust {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans_idcust", resourceCulture);
            }
        }
        
        public static string hpctpinvoicetrans_invnumber {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans_invnumber", resourceCulture);
            }
        }
        
        public static string hpctpinvoicetrans_paymentid {
            get {
                return ResourceManager.GetString("hpctpinvoicetrans_paymentid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the hpctpreceipttrans keys. The suffixes here only partly overlap those of
        /// hpctpinvoicetrans, so each group must be kept in line with its own .resx entries.
        /// </summary>
        public static string hpctpreceipttrans {
            get {
                return ResourceManager.GetString("hpctpreceipttrans", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_batch_number {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_batch_number", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_cust_amount {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_cust_amount", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_entry_number {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_entry_number", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_func_amount {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_func_amount", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_idcust {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_idcust", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_invnumber {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_invnumber", resourceCulture);
            }
        }
        
        public static string hpctpreceipttrans_paymentid {
            get {
                return ResourceManager.GetString("hpctpreceipttrans_paymentid", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the hpcustomer keys. They share a name prefix with hpctpcustomer, but each lookup
        /// matches its exact key only.
        /// </summary>
        public static string hpcustomer {
            get {
                return ResourceManager.GetString("hpcustomer", resourceCulture);
            }
        }

        public static string hpcustomer_address1 {
            get {
                return ResourceManager.GetString("hpcustomer_address1", resourceCulture);
            }
        }
        
        public static string hpcustomer_desc {
            get {
                return ResourceManager.GetString("hpcustomer_desc", resourceCulture);
            }
        }
        
        public static string hpcustomer_id {
            get {
                return ResourceManager.GetString("hpcustomer_id", resourceCulture);
            }
        }

        public static string hpcustomer_last4 {
            get {
                return ResourceManager.GetString("hpcustomer_last4", resourceCulture);
            }
        }

        public static string hpcustomer_nameoncard {
            get {
                return ResourceManager.GetString("hpcustomer_nameoncard", resourceCulture);
            }
        }

        public static string hpcustomer_vaultid {
            get {
                return ResourceManager.GetString("hpcustomer_vaultid", resourceCulture);
            }
        }
        
        public static string hpcustomerpath {
            get {
                return ResourceManager.GetString("hpcustomerpath", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the hpinvoiceentry keys. Its suffixes repeat several found under hporderentry,
        /// yet each key is looked up separately.
        /// </summary>
        public static string hpinvoiceentry {
            get {
                return ResourceManager.GetString("hpinvoiceentry", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_amount {
            get {
                return ResourceManager.GetString("hpinvoiceentry_amount", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_apstranid {
            get {
                return ResourceManager.GetString("hpinvoiceentry_apstranid", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_billaddress1 {
            get {
                return ResourceManager.GetString("hpinvoiceentry_billaddress1", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_docno {
            get {
                return ResourceManager.GetString("hpinvoiceentry_docno", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_idcust {
            get {
                return ResourceManager.GetString("hpinvoiceentry_idcust", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_invnumber {
            get {
                return ResourceManager.GetString("hpinvoiceentry_invnumber", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_last4 {
            get {
                return ResourceManager.GetString("hpinvoiceentry_last4", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_nameoncard {
            get {
                return ResourceManager.GetString("hpinvoiceentry_nameoncard", resourceCulture);
            }
        }
        
        public static string hpinvoiceentry_opertype {
            get {
                return ResourceManager.GetString("hpinvoiceentry_opertype", resourceCulture);
            }
        }
        
        public static string hpinvoiceentrypath {
            get {
                return ResourceManager.GetString("hpinvoiceentrypath", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the hporderentry keys. The group matches the suffixes of hpinvoiceentry except
        /// for invnumber, which is replaced by ordnumber.
        /// </summary>
        public static string hporderentry {
            get {
                return ResourceManager.GetString("hporderentry", resourceCulture);
            }
        }
        
        public static string hporderentry_amount {
            get {
                return ResourceManager.GetString("hporderentry_amount", resourceCulture);
            }
        }
        
        public static string hporderentry_apstranid {
            get {
                return ResourceManager.GetString("hporderentry_apstranid", resourceCulture);
            }
        }
        
        public static string hporderentry_billaddress1 {
            get {
                return ResourceManager.GetString("hporderentry_billaddress1", resourceCulture);
            }
        }
        
        public static string hporderentry_docno {
            get {
                return ResourceManager.GetString("hporderentry_docno", resourceCulture);
            }
        }
        
        public static string hporderentry_idcust {
            get {
                return ResourceManager.GetString("hporderentry_idcust", resourceCulture);
            }
        }
        
        public static string hporderentry_last4 {
            get {
                return ResourceManager.GetString("hporderentry_last4", resourceCulture);
            }
        }
        
        public static string hporderentry_nameoncard {
            get {
                return ResourceManager.GetString("hporderentry_nameoncard", resourceCulture);
            }
        }
        
        public static string hporderentry_opertype {
            get {
                return ResourceManager.GetString("hporderentry_opertype", resourceCulture);
            }
        }
        
        public static string hporderentry_ordnumber {
            get {
                return ResourceManager.GetString("hporderentry_ordnumber", resourceCulture);
            }
        }
        
        public static string hporderentrypath {
            get {
                return ResourceManager.GetString("hporderentrypath", resourceCulture);
            }
        }
        
        /// <summary>
        /// Begins the hpreceiptentry keys, the last group in the class.
        /// </summary>
        public static string hpreceiptentry {
            get {
                return ResourceManager.GetString("hpreceiptentry", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_applytodoc_number {
            get {
                return ResourceManager.GetString("hpreceiptentry_applytodoc_number", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_apstranid {
            get {
                return ResourceManager.GetString("hpreceiptentry_apstranid", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_batch_number {
            get {
                return ResourceManager.GetString("hpreceiptentry_batch_number", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_docno {
            get {
                return ResourceManager.GetString("hpreceiptentry_docno", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_doctype {
            get {
                return ResourceManager.GetString("hpreceiptentry_doctype", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_entry_number {
            get {
                return ResourceManager.GetString("hpreceiptentry_entry_number", resourceCulture);
            }
        }
        
        /// <summary>
        /// No property caches its result. Each read calls GetString again with the culture current
        /// at that moment, so a change to Culture between two reads can return different text for
        /// the same key.
        /// </summary>
        public static string hpreceiptentry_idcust {
            get {
                return ResourceManager.GetString("hpreceiptentry_idcust", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_nameoncard {
            get {
                return ResourceManager.GetString("hpreceiptentry_nameoncard", resourceCulture);
            }
        }
        
        public static string hpreceiptentry_opertype {
            get {
                return ResourceManager.GetString("hpreceiptentry_opertype", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every property above, this reads through the shared manager and culture, so it
        /// obeys the same null-on-absent-key and culture fallback rules described for HP.
        /// </summary>
        public static string hpreceiptentrypath {
            get {
                return ResourceManager.GetString("hpreceiptentrypath", resourceCulture);
            }
        }
    }
}
