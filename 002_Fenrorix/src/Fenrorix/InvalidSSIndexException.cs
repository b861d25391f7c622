/*
 * Declares InvalidSSIndexException, an Exception subclass with one parameterless constructor and
 * no extra data.
 */
using System;

namespace Fenrorix
{
	public class InvalidSSIndexException: Exception
	{
		public InvalidSSIndexException()
		{
		}
	}
}
