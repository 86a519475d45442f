/*
 * Holds one mail's fields for the detail view. A null Attachments means the mail has no
 * attachments.
 */
using System;
using common;


public class MailDetailData
{
	public long Id { get; set; }
	public DateTime SendTime { get; set; }
	public string UserName { get; set; }
	public string Title { get; set; }
	public string Content { get; set; }
	public bool IsNew { get; set; }
	public lobby.MailAck.Attachments Attachments{get;set;}
	public MailDetailData()
	{
	}
}
