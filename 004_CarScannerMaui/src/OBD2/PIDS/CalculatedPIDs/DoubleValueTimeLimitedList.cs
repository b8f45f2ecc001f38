/*
 * Keeps timestamped double samples and averages only those no older than TimeLimit, judged against
 * the current local time. Each add and each read first drops the expired samples. All three
 * methods take the same lock, so different threads see a consistent list.
 */
using System;
using System.Collections.Generic;
using CarScannerMaui.Common;

namespace CarScannerMaui.OBD2.PIDS.CalculatedPIDs
{
	internal class DoubleValueTimeLimitedList
	{
		public readonly TimeSpan TimeLimit;
		LinkedList<DoubleValueItem> list;
		object lockObj;
		public DoubleValueTimeLimitedList(TimeSpan timeLimit)
		{
			this.lockObj = new object();
			this.TimeLimit = timeLimit;
			this.list = new LinkedList<DoubleValueItem>();
		}
		public void AddLast(DoubleValueItem item)
		{
			lock (this.lockObj)
			{
				this.list.AddLast(item);
				this.UpdateForTimeLimit();
			}
		}
		/// <summary>The average of the items within the time limit (NaN when there are none).</summary>
		public double GetTimeFilteredAvgValue()
		{
			lock (this.lockObj)
			{
				this.UpdateForTimeLimit();
				return this.list.Count == 0 ? double.NaN : this.list.Average(x => x.Value);
			}
		}
		void UpdateForTimeLimit()
		{
			// Monitor locks are re-entrant, so taking the lock again when called from AddLast or
			// GetTimeFilteredAvgValue does not block.
			lock (this.lockObj)
			{
				DateTime now = DateTime.Now;
				LinkedListNode<DoubleValueItem> next;
				for (LinkedListNode<DoubleValueItem> node = this.list.First; node != null; node = next)
				{
					// Next is saved before a possible removal, because a removed node no longer
					// links into the list.
					next = node.Next;
					// Every node is checked, not just the head, so out-of-order timestamps are
					// still pruned; with a 10 s limit a sample stamped 10.5 s ago is removed.
					if (now - node.Value.Timestamp > this.TimeLimit)
						this.list.Remove(node);
				}
			}
		}
	}
}
