/*
 * Declares an empty data type in the AssemblyCSharp namespace.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class ScrollPopupDataEvent
	{
	}
}
