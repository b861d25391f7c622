/*
 * Splits IMAP response text into lines of tokens, keeping each token's kind and string value.
 * Parse starts the cursor with ReadInit, then loops on ReadNext, which moves a one-token lookahead
 * (the _next fields) into the current fields and reads a new lookahead. ReadToken switches on the
 * first character: it emits single-character tokens, quoted strings, counted literals or atoms.
 * Quoted strings and literals are both reported as Atom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fenrorix.Gmail
{
	public class ImapParser
	{
		/// <summary>
		/// Lookahead token; ReadNext copies these fields into the current ones below.
		/// </summary>
		ImapToken _nextToken;
		ImapToken _token;
		string _nextValue;
		string _value;
		int _nextStart;
		int _start;
		int _nextEnd;
		int _end;
		char[] _chars;

		public ImapParser ()
		{
		}

		/// <summary>
		/// EOL tokens only close the current line and are never stored, so blank lines or repeated
		/// line breaks never produce empty ImapLine entries.
		/// </summary>
		public List<ImapLine> Parse(string text)
		{
			ImapLine line = null;
			List<ImapLine> lines = new List<ImapLine> ();
			ReadInit (text);
			while (_token != ImapToken.EOF) {
				if (_token == ImapToken.EOL && line != null) {
					line = null;
				}
				if (_token != ImapToken.EOL) {
					if (line == null) {
						line = new ImapLine ();
						lines.Add (line);
					}
					line.Tokens.Add (_token);
					line.Values.Add (_value);
				}
				ReadNext ();
			}
			return lines;
		}

		/// <summary>
		/// Each string is tokenized separately, so a literal's data must sit in the same string as
		/// its header.
		/// </summary>
		public List<ImapLine> Parse(List<string> lines)
		{
			List<ImapLine> ilines = new List<ImapLine> ();
			foreach (string line in lines) {
				foreach (ImapLine iline in Parse(line)) {
					ilines.Add (iline);
				}
			}
			return ilines;
		}

		void ReadInit(string chars)
		{
			_chars = chars.ToCharArray ();
			_start = 0;
			_token = ReadToken (_start, out _value, out _end);
			_nextStart = _end;
			_nextToken = ReadToken (_nextStart, out _nextValue, out _nextEnd);
		}

		void ReadNext()
		{
			_token = _nextToken;
			_start = _nextStart;
			_end = _nextEnd;
			_value = _nextValue;
			_nextStart = _nextEnd;
			_nextToken = ReadToken (_nextStart, out _nextValue, out _nextEnd);
		}

		/// <summary>
		/// Skips the current token, requires the next one to be an Atom, then moves one more token
		/// ahead.
		/// </summary>
		void ReadNext(bool isBinary)
		{
			ReadNext ();
			if (_token != ImapToken.Atom) {
				throw BadSyntax ();
			}
			ReadNext ();
		}

		ImapToken ReadToken(int start, out string value, out int end)
		{
			value = null;
			if (start >= _chars.Length) {
				end = start;
				return ImapToken.EOF;
			}
			switch (_chars [start]) {
			case '\r':
				// A CR must be followed by LF. A lone CR, or a CR as the last character, throws
				// with its offset.
				if (start + 2 > _chars.Length || _chars [start + 1] != '\n') {
					throw new ImapParseException (start);
				}
				value = "\r\n";
				end = start + 2;
				return ImapToken.EOL;
			// A bare LF is also accepted as a line end.
			case '\n':
				end = start + 1;
				value = "\n";
				return ImapToken.EOL;
			case ' ':
				end = start + 1;
				value = " ";
				return ImapToken.Space;
			case '(':
				end = start + 1;
				value = "(";
				return ImapToken.OpenL;
			case ')':
				end = start + 1;
				value = ")";
				return ImapToken.CloseL;
			case '[':
				end = start + 1;
				value = "[";
				return ImapToken.OpenB;
			case ']':
				end = start + 1;
				value = "]";
				return ImapToken.CloseB;
			case '"':
				return ReadQuote (start, out value, out end);
			case '{':
				return ReadLiteral (start, out value, out end);
			}
			return ReadAtom (start, out value, out end);
		}

		ImapToken ReadQuote(int start, out string value, out int end)
		{
			if (_chars [start] != '"') {
				throw new ImapParseException ();
			}
			end = start + 1;
			StringBuilder sb = new StringBuilder ();
			while (_chars [end] != '"') {
				// A backslash makes the next character literal, so a quote preceded by a backslash
				// does not end the string.
				if (_chars [end] == '\\') {
					end += 1;
					if (end >= _chars.Length) {
						throw new ImapParseException ();
					}
				}
				sb.Append (_chars [end]);
				end += 1;
				if (end >= _chars.Length) {
					throw new ImapParseException ();
				}
			}
			end += 1;
			string text = sb.ToString();
			value = text;
			return ImapToken.Atom;
		}

		/// <summary>
		/// Example: "{3}\r\nabc" reads the digits "3", checks "}\r\n" at offsets 2 to 4, takes
		/// "abc" from offset 5, and ends at 8.
		/// </summary>
		ImapToken ReadLiteral(int start, out string value, out int end)
		{
			if (_chars [start] != '{') {
				throw new ImapParseException ();
			}
			end = start + 1;
			if (!char.IsDigit (_chars [end])) {
				throw new ImapParseException ();
			}
			int digitsStart = end;
			end = end + 1;
			while (end < _chars.Length && char.IsDigit (_chars [end])) {
				end = end + 1;
			}
			if (end + 3 > _chars.Length || _chars [end] != '}' || _chars [end + 1] != '\r' || _chars [end + 2] != '\n') {
				throw new ImapParseException ();
			}
			int length = 0;
			for (int i = digitsStart; i < end; i += 1) {
				// Builds the decimal count from the digit characters.
				length = length * 10 + (_chars [i] - '0');
			}
			end = end + 3;
			if (end + length > _chars.Length) {
				throw new ImapParseException ();
			}
			value = new string (this._chars, end, length);
			end = end + length;
			return ImapToken.Atom;
		}

		ImapToken ReadAtom(int start, out string value, out int end)
		{
			end = start;
			while (end < _chars.Length) {
				bool atEnd = false;
				char ch = this._chars [end];
				// Any other character, including tab, stays part of the atom.
				if (ch == '\r' || ch == '\n' || ch == ' ' || ch == '"' || ch == '(' || ch == ')' || ch == '[' || ch == ']' || ch == '{') {
					atEnd = true;
				}
				if (atEnd) {
					break;
				}
				end = end + 1;
			}
			value = new string(this._chars, start, end - start);
			return ImapToken.Atom;
		}

		/// <summary>
		/// Throws itself with the current token's start, so a caller's "throw BadSyntax()" never
		/// reaches its own throw.
		/// </summary>
		Exception BadSyntax()
		{
			throw new ImapParseException (_start);
		}
	}
}
