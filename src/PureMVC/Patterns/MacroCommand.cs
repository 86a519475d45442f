/*
 * Runs a fixed list of command types one after another for a single notification. Subclasses
 * register the types in InitializeMacroCommand, which the base constructor calls before any
 * subclass constructor body runs, so that override cannot use fields the subclass constructor
 * sets. Execute builds a fresh instance of each type and passes it the same notification.
 */
using PureMVC.Interfaces;
using System;
using System.Collections.Generic;

namespace PureMVC.Patterns
{
	/// <summary>
	/// A base <c>ICommand</c> implementation that executes other <c>ICommand</c>s.
	/// 
	/// <P>
	/// An <c>MacroCommand</c> maintains an list of
	/// <c>ICommand</c> Class references called <i>SubCommands</i>.</P>
	/// 
	/// <P>
	/// Unlike <c>SimpleCommand</c>, your subclass
	/// should not override <c>execute</c>, but instead, should
	/// override the <c>InitializeMacroCommand</c> method,
	/// calling <c>AddSubCommand</c> once for each SubCommand
	/// to be executed.</P>
	/// 
	/// <P>
	/// The subcommands will be called in First In/First Out (FIFO) order.</P>
	/// 
	/// </summary>
	/// <seealso cref="PureMVC.Patterns.SimpleCommand"/>
	public class MacroCommand :
		Notifier,
		ICommand, 
		INotifier
	{
		/// <summary>
		/// An <c>IList</c> of <c>ICommand</c>Types. 
		/// </summary>
		private IList<Type> m_subCommands;

		/// <summary>
		/// Constructor.
		/// 
		/// <P>
		/// You should <b>not</b> need to define a constructor, 
		/// instead, override the <c>InitializeMacroCommand</c>
		/// method.</P>
		/// 
		/// <P>
		/// If your subclass does define a constructor, 
		/// it <b>must</b> call <c>base()</c>.</P>
		/// 
		/// </summary>
		public MacroCommand()
		{
			m_subCommands = new List<Type>();
			InitializeMacroCommand();

		}
		
		/// <summary>
		/// Execute this <c>MacroCommand</c>'s subordinate <c>SimpleCommand</c>s.
		/// 
		/// <P>
		/// The <c>SimpleCommand</c>s are called in First In/First Out (FIFO)
		/// order.</P>
		/// </summary>
		/// <param name="notification">
		/// An <c>INotification</c> to be passed to each <c>SimpleCommand</c> as it is executed.</param>
		public virtual void Execute(INotification notification)
		{
			while (m_subCommands.Count > 0)
			{
				Type commandType = m_subCommands[0];
				
				// Activator.CreateInstance needs a public parameterless constructor; without one
				// it throws, and the type stays at the front of the list.
				object commandInstance = Activator.CreateInstance(commandType);
				
				// A type that is not an ICommand is created and then skipped without error.
				if (commandInstance is ICommand)
                {
					((ICommand)commandInstance).Execute(notification);
				}
				
				// Removing each type only after it runs empties the list as it goes, so a second
				// Execute on the same instance runs nothing.
				m_subCommands.RemoveAt(0);
			}
		}
		
		/// <summary>
		/// Initialize the <c>MacroCommand</c>.
		/// 
		/// <P>
		/// In your subclass, override this method to
		/// initialize the <c>MacroCommand's</c> subordinate <c>SimpleCommand</c>s
		/// by using the <c>AddSubCommand</c> method.</P>
		/// </summary>
		protected virtual void InitializeMacroCommand()
		{
		}
		
		/// <summary>
		/// Add a <c>SimpleCommand</c> to the end of list.
		/// 
		/// <P>
		/// <c>SimpleCommand</c>s are invoked in FIFO order</P>
		/// </summary>
		/// <param name="commandType">The Type of the <c>SimpleCommand</c>.</param>
		protected void AddSubCommand(Type commandType)
		{
			// Duplicates are kept, and each one runs once per Add.
			m_subCommands.Add(commandType);
		}
		
	}
}
