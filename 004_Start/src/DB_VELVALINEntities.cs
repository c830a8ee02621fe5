/*
 * Entity Framework 6 database-first context that opens the database named by the config connection
 * string and exposes one DbSet for each entity class in this namespace, from device settings and
 * barcodes to accounting logs. Callers query a set with LINQ and write changes with SaveChanges on
 * the same context instance. With EF's default settings, the virtual navigation properties on
 * loaded entities lazy-load only while that instance is still undisposed.
 */
namespace Start
{
	using System.Data.Entity;
	using System.Data.Entity.Infrastructure;

	public partial class DB_VELVALINEntities : DbContext
	{
		/// <summary>
		/// Connects through the connection string named DB_VELVALINEntities in the application
		/// config, so the config file must carry an entry with that exact name.
		/// </summary>
		public DB_VELVALINEntities()
			: base("name=DB_VELVALINEntities")
		{
		}

		/// <summary>
		/// EF calls this only when it has to build the model by Code First conventions. Throwing
		/// here makes that fail at once, so the model must come from the designer metadata named in
		/// the connection string; a plain connection string without that metadata breaks the
		/// context on first use.
		/// </summary>
		protected override void OnModelCreating(DbModelBuilder modelBuilder)
		{
			throw new UnintentionalCodeFirstException();
		}

		/// <summary>
		/// Each set is virtual, so a derived context or a test double can override it. Sets with no
		/// navigation to TB_DEVICE, such as the campaign and freepass logs, have to be joined to
		/// devices by hand on iDeviceID.
		/// </summary>
		public virtual DbSet<TB_BIOMETRIC_BARCODE> TB_BIOMETRIC_BARCODE { get; set; }
		public virtual DbSet<TB_BLOG_TEXT> TB_BLOG_TEXT { get; set; }
		public virtual DbSet<TB_CAMPAIN_BARCODE> TB_CAMPAIN_BARCODE { get; set; }
		public virtual DbSet<TB_COUNTRIES> TB_COUNTRIES { get; set; }
		public virtual DbSet<TB_COUNTRY_NAMES> TB_COUNTRY_NAMES { get; set; }
		public virtual DbSet<TB_COUNTRY_NAMES2> TB_COUNTRY_NAMES2 { get; set; }
		public virtual DbSet<TB_DEVICE> TB_DEVICE { get; set; }
		public virtual DbSet<TB_DEVICE_GROUP_MATCH> TB_DEVICE_GROUP_MATCH { get; set; }
		public virtual DbSet<TB_DOCUMENTS> TB_DOCUMENTS { get; set; }
		public virtual DbSet<TB_ERROR_LOG> TB_ERROR_LOG { get; set; }
		public virtual DbSet<TB_FILMARK_BARCODE> TB_FILMARK_BARCODE { get; set; }
		public virtual DbSet<TB_FOTOROLL_BARCODE> TB_FOTOROLL_BARCODE { get; set; }
		public virtual DbSet<TB_FUNNY_BARCODE> TB_FUNNY_BARCODE { get; set; }
		public virtual DbSet<TB_GROUP> TB_GROUP { get; set; }
		public virtual DbSet<TB_LANGUAGES> TB_LANGUAGES { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_BARCODE> TB_LOG_ACCOUNTING_BARCODE { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_CAMPAIN> TB_LOG_ACCOUNTING_CAMPAIN { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_CREDIT_CARD> TB_LOG_ACCOUNTING_CREDIT_CARD { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_FREEPASS> TB_LOG_ACCOUNTING_FREEPASS { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_GATEWAY> TB_LOG_ACCOUNTING_GATEWAY { get; set; }
		public virtual DbSet<TB_LOG_ACCOUNTING_MONEY> TB_LOG_ACCOUNTING_MONEY { get; set; }
		public virtual DbSet<TB_LOG_BIOMETRIC_COUNTRY_USAGE> TB_LOG_BIOMETRIC_COUNTRY_USAGE { get; set; }
		public virtual DbSet<TB_LOG_REMAINING_PAPER> TB_LOG_REMAINING_PAPER { get; set; }
		public virtual DbSet<TB_PHONE_BARCODE> TB_PHONE_BARCODE { get; set; }
		public virtual DbSet<TB_PHONE_QR> TB_PHONE_QR { get; set; }
		public virtual DbSet<TB_PHONE_QR_APP> TB_PHONE_QR_APP { get; set; }
		public virtual DbSet<TB_POSTCARD_BARCODE> TB_POSTCARD_BARCODE { get; set; }
		public virtual DbSet<TB_PRODUCT> TB_PRODUCT { get; set; }
		public virtual DbSet<TB_USER> TB_USER { get; set; }
		public virtual DbSet<TB_USER_GROUP_MATCH> TB_USER_GROUP_MATCH { get; set; }
		public virtual DbSet<TB_BIOMETRIC_COUNTRIES> TB_BIOMETRIC_COUNTRIES { get; set; }
		public virtual DbSet<TB_BIOMETRIC_DOCUMENTS> TB_BIOMETRIC_DOCUMENTS { get; set; }
		public virtual DbSet<TB_DEVICE_LANGUAGES> TB_DEVICE_LANGUAGES { get; set; }
		public virtual DbSet<TB_USER_DEVICE_MATCH> TB_USER_DEVICE_MATCH { get; set; }
		public virtual DbSet<TMP> TMP { get; set; }
	}
}
