namespace PELDEBEX.ServerCluster.Common
{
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
