namespace dradaNor.Msg.Selector
{
	/// <summary>
	/// This class convert SQL LIKE pattern containing '%' and '_' to regular expression '.*' and '.'
	/// It also process characters following escape character as normal character.
	/// </summary>
	
	using System;
using System.Text;
	
	internal class RegularExpressionConverter
	{
        /// <summary>
        /// Converts SQL LIKE pattern to regular expression. If the LIKE pattern contain escape to be used, then
        /// specify that character by escapeChar.
        /// </summary>
        /// <param name="pattern">      LIME pattern to be converted to regular expression. </param>
        /// <param name="escapeChar">   char to be used as escape character. This is used only of the LIKE pattern
        /// ontains escape character. </param>
        /// <returns> regular expression. </returns>
		
		public static System.Text.StringBuilder convertPattern(System.String pattern, char escapeChar)
		{
			// Here an escape character that matches the pattern makes the next character literal.
			return convert(pattern, escapeChar, true);
		}
		
		/// <summary>
        /// Converts SQL LIKE pattern to regular expression. If the LIKE pattern does not contain escape to be used, then
        /// this method should be used instead of the other one with escape.
        /// </summary>
        /// <param name="pattern">      LIME pattern to be converted to regular expression. </param>
        /// <returns> regular expression. </returns>
		
		public static System.Text.StringBuilder convertPattern(System.String pattern)
		{
			// The escape flag is off, so character 0 is never treated as an escape.
			return convert(pattern, (char) 0, false);
		}
		
		protected internal static System.Text.StringBuilder convert(System.String pattern, char escapeChar, bool useEscape)
		{
			int len = pattern.Length;
			System.Text.StringBuilder buffer = new System.Text.StringBuilder(len + 10);
			// The anchors make the pattern match the whole string. For example, "a%" becomes
			// "^a.*$".
			buffer.Append('^');
			for (int i = 0; i < len; i++)
			{
				bool nextIsNormal = false;
				char c = pattern[i];
                if (useEscape && escapeChar == c)
				{
					// The escape character is consumed, and the character after it is taken
					// literally.
					i++;
					if (i < len)
					{
						nextIsNormal = true;
						c = pattern[i];
					}
					else
					{
						// An escape as the last character has nothing to escape, so the pattern is
						// rejected.
						throw new InvalidSelectorException("InvalidSelectorException.InvalidEscapeCharacter", new object[] {escapeChar});
					}
				}
				
				switch (c)
				{
					case '%':  
						if (nextIsNormal)
							buffer.Append(c);
						else
						{
							// An unescaped % matches any run, including an empty one.
							buffer.Append(".*");
						}
						break;
					
					case '_':  
						if (nextIsNormal)
						{
							buffer.Append(c);
						}
						else
						{
							// An unescaped _ matches exactly one character.
							buffer.Append('.');
						}
						break;
					
					case '*':  case '.': case '[': case ']': case '^': case '$': case '\\': 
					case '+': case '?': case '(': case ')': case '|': case '{': case '}':
						buffer.Append("\\");
                        buffer.Append(c);
						break;
					
					default: 
						buffer.Append(c);
						break;
					
				}
			}
			buffer.Append('$');
			return buffer;
		}
	}
}
