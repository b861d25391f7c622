/*
 * Empty internal class with no members beyond the default constructor.
 */
using System.Runtime.CompilerServices;

namespace App
{
	internal class Marker
	{
	}
}
