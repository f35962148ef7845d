namespace PELDEBEX.ServerCluster.Common
{
	/// <summary>
	/// Indicating how to update a databse index record. 
	/// </summary>
	public enum DBIndexUpdateMethod
	{
		Add,
		Delete,
		Update,
		/// <summary>
		/// Ready probably means there is no change left to write.
		/// </summary>
		Ready,
	}

	public enum ItemType
	{
		EntitySummary,
		Calendar,
		Document,
		Email,
		Fax,
		Folder,
		Note,
		Opportunity,
		Sales,
		Recording,
		Phone,
		Scan,
		Task,
		EventLog,
	}

	/// <summary>
	/// The entity type. 
	/// Note : those names consist also the shortcut name in database.
	/// </summary>
	public enum EntityType
	{
		/// <summary>
		/// Member names are used as text in the database, so renaming one breaks data already
		/// stored.
		/// </summary>
		Category,
		Company,
		Contact,
		Project,
		User,
		Group,
	}

	/// <summary>
	/// The type of the relation between entity and property. 
	/// Note : those names consist also the shortcut name in database.
	/// </summary>
	public enum PropertyType
	{
		/// <summary>
		/// Names are stored as text; renaming a member breaks data already stored.
		/// </summary>
		PhoneNumber,
		PostAddress,
		EmailAddress,
		BusinessCard,
		Photo,
	}

	public enum EntityRelationType
	{
		Admin,
		Business,
		Member,
		Link,
	}

	/// <summary>
	/// The Relation Message Type(Add/Remove)
	/// </summary>
	public enum EntityRelationMessageType
	{
		Add,
		Remove,
	}

	public enum ItemDirection
	{
		Incoming,
		Outgoing,
	}

	public enum ConversionFlag
	{
		New,
	}

	/// <summary>
	/// The direction of a file transfer.
	/// </summary>
	public enum BinaryFileTransferType
	{
		DownloadFromServerToClient,
		UploadFromClientToServer,
	}

	/// <summary>
	/// The kind of a Word template: desktop or AppManager.
	/// </summary>
	public enum MSWordTemplateType
	{
		Desktop,
		AppManager,
	}

	public enum MessageSource
	{
	}

	public enum ReminderSourceType
	{
		/// <summary>
		/// Numbering starts at 1, so 0 never names a source.
		/// </summary>
		Calendar = 1,
		Task = 2,
		Opportunity = 3,
	}

	public enum LinkedItemType
	{
		Calendar = 0,
		Email = 1,
		Note = 2,
		Task = 3,
		Opportunity = 4
	}

	public enum ChangeType
	{
		/// <summary>
		/// 0 is the default, so a field that was never set reads as Unchanged.
		/// </summary>
		Unchanged = 0,
		New = 1,
		Update = 2,
		Remove = 3,
	}

	public enum BinaryFileUploadType
	{
		Unknown, 
		BusinessCard,
		Calendar,
		Document,
		Email,
		EmailPreview,
		EmailAttachment,
		Fax,
		FileTransfer,
		IM,
		Note,
		Photo,
		Recording,
		Scan,
		Phone,
		Comment,
		Signature,
		Task,
		Quote
	}
}
