using System;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	/// <summary>
	/// A base <code>ICommand</code> implementation.
	/// 
	/// <P>
	/// Your subclass should override the <code>execute</code>
	/// method where your business logic will handle the <code>INotification</code>.</P>
	/// 
	/// </summary>
	public class SimpleCommand : 
		Notifier,
		ICommand,
		INotifier
	{ 
		/// <summary>
		/// Fulfill the use-case initiated by the given <c>INotification</c>.
		/// 
		/// <P>
		/// In the Command Pattern, an application use-case typically
		/// begins with some user action, which results in an <c>INotification</c> 
		/// being broadcast, which is handled by Command objects 
		/// that are associated with that <c>INotification</c>.</P> 
		/// 
		/// <P>
		/// An <code>execute</code> method may be stateful or stateless, 
		/// but it will ordinarily operate on features of the <code>IView</code>
		/// or <code>IModel</code> classes, for which it will have references.</P>
		/// 
		/// <P>
		/// An <code>execute</code> method that stores state shuold be declared
		/// to expect parameters in its constructor. These particular 
		/// <c>ICommands</c> would be mapped before hand by your extension of
		/// the <c>Controller</c> class, using the <c>Controller.registerCommand</c>
		/// method.</P>
		/// 
		/// <P>
		/// Other <c>ICommand</c> classes may be stateless Singletons, and it
		/// furthermore be possible to glean which <c>INotification</c>
		/// invoked an instance's <c>execute</c> method through the invocation of
		/// <c>notification.getName()</c>. These particular <c>ICommands</c> 
		/// don't exist internally in a state of invocation, and are thus immune 
		/// to synchronization problems, and so needn't be instantiated and 
		/// mapped for each invocation. Rather, a single invocation
		/// of the <c>Controller.registerCommand</c> method, whose third
		/// argument will be a <c>Type</c> Is all one needs to do to
		/// pass in the reference for the <c>Controller</c> to instantiate
		/// the <c>ICommand</c> if and when it's needed.</P>
		/// 
		/// </summary>
		/// <param name="notification">The <c>INotification</c> that initiated this use-case.</param>
		public virtual void Execute(INotification notification)
		{
		}
	}
}
