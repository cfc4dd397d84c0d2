/*
 * Two typed lists, one of toolbox items and one of toolbox tabs, each built on CollectionBase so
 * its inner IList stores the elements and these members only cast to and from the element type.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using EnvDTE;

namespace Bridatia.Install
{
	[Serializable]
	public class ToolboxItemCollection: CollectionBase 
	{

		public ToolboxItemCollection()
		{
		}

		public void Insert(int index, ToolboxItem value) 
		{ 
			List.Insert(index, value); 
		} 

		public int Add(ToolboxItem value) 
		{ 
			// Returns the zero-based index the item landed at, equal to the count before the add.
			return(List.Add(value)); 
		} 
    
		public void AddRange(ToolboxItem[] values)
		{
			for (int i = 0; i < values.Length; i++) 
			{
				// Appends in array order after existing items, and a null array fails at Length
				// before anything is added.
				List.Add(values[i]);
			}
		}

		public bool Contains(ToolboxItem value) 
		{ 
			return(List.Contains(value)); 
		} 

		public int IndexOf(ToolboxItem value) 
		{ 
			return(List.IndexOf(value)); 
		} 

		public void Remove(ToolboxItem value)
		{ 
			// CollectionBase throws ArgumentException when the item is not in the list.
			List.Remove(value); 
		} 
	
		public ToolboxItem this[int index] 
		{ 
			get 
			{ 
				return((ToolboxItem)List[index]); 
			} 
			set 
			{ 
				List[index] = value; 
			} 
		} 
	}
	[Serializable]
	public class ToolboxTabCollection: CollectionBase 
	{
		public void Insert(int index, ToolboxTab value) 
		{ 
			List.Insert(index, value); 
		} 

		public int Add(ToolboxTab value) 
		{ 
			return(List.Add(value)); 
		} 
    
		public void AddRange(ToolboxTab[] values)
		{
			for (int i = 0; i < values.Length; i++) 
			{
				List.Add(values[i]);
			}
		}

		public bool Contains(ToolboxTab value) 
		{ 
			return(List.Contains(value)); 
		} 

		public int IndexOf(ToolboxTab value) 
		{ 
			return(List.IndexOf(value)); 
		} 

		public void Remove(ToolboxTab value)
		{ 
			List.Remove(value); 
		} 
	
		public ToolboxTab this[int index] 
		{ 
			get 
			{ 
				return((ToolboxTab)List[index]); 
			} 
			set 
			{ 
				List[index] = value; 
			} 
		} 

	}
}
