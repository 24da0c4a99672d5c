/*
 * Represents one node of a parsed selector expression tree: an integer node type from 1 to 30
 * picks the operator or literal kind, a type class from 0 to 4 records the value category, and the
 * node holds either a string value or an ordered child list. Constructors build operator nodes
 * from one to three child nodes, leaf nodes from a value, or list nodes from a ready list of
 * strings. Children are read back by 1-based position, and dumpNode walks the tree recursively to
 * print an indented text view.
 */
namespace dradaNor.Msg.Selector
{
	/// <summary>
	/// <p>File: Node.cs  - Expression tree node used for selector/filter
	/// </p>
	/// </summary>
	using System;
	internal class Node
	{
		virtual public int NodeType
		{
			get
			{
				return nodeType;
			}
			
		}
		virtual public string Value
		{
			get
			{
				return value_Renamed;
			}
			
		}
		virtual public System.Collections.ArrayList Children
		{
			get
			{
				return children;
			}
			
		}
		virtual public string NodeTypeName
		{
			get
			{
				// Indexes nodeTypeNames directly, so a node type outside 0 to 30 throws instead of
				// returning a name.
				return nodeTypeNames[nodeType];
			}
			
		}
		/// <summary>
		/// Writable after construction, so a node's value category can be set after the node is
		/// built.
		/// </summary>
		virtual public int TypeClass
		{
			get
			{
				return typeClass;
			}
			set
			{
				typeClass = value;
			}
			
		}
		public const int MULTIPLY = 1;
		public const int DIVIDE = 2;
		public const int ADD = 3;
		public const int SUBTRACT = 4;
		public const int GT = 5;
		public const int GE = 6;
		public const int LT = 7;
		public const int LE = 8;
		public const int EQUAL = 9;
		public const int NOT_EQUAL = 10;
		public const int AND = 11;
		public const int OR = 12;
		public const int NOT = 13;
		public const int BETWEEN = 14;
		public const int NOT_BETWEEN = 15;
		public const int LIKE = 16;
		public const int NOT_LIKE = 17;
		public const int IN = 18;
		public const int NOT_IN = 19;
		public const int NEGATIVE = 20;
		public const int IS_NULL = 21;
		public const int IS_NOT_NULL = 22;
		public const int LIKE_WITH_ESCAPE = 23;
		public const int STRING_LIST = 24;
		public const int IDENTIFIER = 25;
		public const int FLOATING_POINT = 26;
		public const int INTEGER = 27;
		public const int STRING = 28;
		public const int PARENTHESIS = 29;
		public const int BOOLEAN = 30;
		public const int CLASS_UNDEFINED = 0;
		public const int CLASS_BOOLEAN = 1;
		public const int CLASS_NUMERIC = 2;
		public const int CLASS_IDENTIFIER = 3;
		public const int CLASS_STRING = 4;
		/// <summary>
		/// May hold Node objects or, for list nodes, plain strings; it stays null for nodes built
		/// from a single value.
		/// </summary>
		private System.Collections.ArrayList children;
		private string value_Renamed;
		private int nodeType;
		private int typeClass;
		
		/// <summary>
		/// Position matches each type constant, so entry 0 is empty and entry 30 is "BOOLEAN".
		/// </summary>
		private static readonly System.String[] nodeTypeNames = new System.String[]{"", "MULTIPLY", "DIVIDE", "ADD", "SUBTRACT", "GT", "GE", "LT", "LE", "EQUAL", "NOT_EQUAL", "AND", "OR", "NOT", "BETWEEN", "NOT_BETWEEN", "LIKE", "NOT_LIKE", "IN", "NOT_IN", "NEGATIVE", "IS_NULL", "IS_NOT_NULL", "LIKE_WITH_ESCAPE", "STRING_LIST", "IDENTIFIER", "FLOATING_POINT", "INTEGER", "STRING", "PARENTHESIS", "BOOLEAN"};
		
		public Node()
		{
		}
		
		public Node(int nodeType, int typeClass, Node child)
		{
			this.nodeType = nodeType;
			this.typeClass = typeClass;
			addChild(child);
		}
		
		public Node(int nodeType, int typeClass, Node child1, Node child2)
		{
			this.nodeType = nodeType;
			this.typeClass = typeClass;
			addChild(child1);
			addChild(child2);
		}
		
		public Node(int nodeType, int typeClass, Node child1, Node child2, Node child3)
		{
			this.nodeType = nodeType;
			this.typeClass = typeClass;
			addChild(child1);
			addChild(child2);
			addChild(child3);
		}
		
		public Node(int nodeType, int typeClass, System.String value_Renamed)
		{
			this.nodeType = nodeType;
			this.typeClass = typeClass;
			this.value_Renamed = value_Renamed;
		}
		
		public Node(int nodeType, int typeClass, System.Collections.ArrayList strings)
		{
			this.nodeType = nodeType;
			this.typeClass = typeClass;
			// Keeps the caller's list object itself, so later changes to that list show up in this
			// node.
			this.children = strings;
		}
		
		public virtual Node getChild(int childNo)
		{
			// Child numbering starts at 1, so childNo 1 reads index 0; a childNo past the count
			// returns null.
			int index = childNo - 1;
			if (index >= children.Count)
				return null;
			
			return (Node) children[index];
		}
		
		private void  addChild(Node child)
		{
			if (children == null)
			{
				// Created only when the first child is added; a capacity of 3 fits the largest
				// child constructor.
				children = new System.Collections.ArrayList(3);
			}
			// A null child is stored as given and still takes up a position.
			children.Add(child);
		}

		private void indent(System.IO.StreamWriter out_Renamed, int indentLevel)
		{
			for (int i = 0; i < indentLevel; ++i)
			{
				// Four spaces per level, so level 2 writes eight spaces.
				out_Renamed.Write("    ");
			}
		}

        /// <summary>
        /// Print the tree nicely with the specified level on individual lines to the given writer.
        /// </summary>
        /// <param name="out_Renamed">output stream</param>
        /// <param name="indentLevel">indentation level</param>
		
		private void  dumpNode(System.IO.StreamWriter out_Renamed, int indentLevel)
		{
			indent(out_Renamed, indentLevel);
			out_Renamed.WriteLine(NodeTypeName);
			if (value_Renamed != null)
			{
				// The value line uses the node's own indent, not a deeper one.
				indent(out_Renamed, indentLevel);
				out_Renamed.WriteLine("Value: " + value_Renamed.ToString());
			}
			
			if (children != null)
			{
				for (int i = 0; i < children.Count; i++)
				{
					object o = children[i];
					// Node children get a "Child[n]:" label and a subtree one level deeper; string
					// entries are printed bare one level deeper; any other entry type is skipped.
					if (o is Node)
					{
						indent(out_Renamed, indentLevel);
						out_Renamed.WriteLine("Child[" + (i + 1) + "]:");
						((Node) o).dumpNode(out_Renamed, indentLevel + 1);
					}
					else if (o is System.String)
					{
						indent(out_Renamed, indentLevel + 1);
						out_Renamed.WriteLine((System.String) o);
					}
				}
			}
		}

        /// <summary>
        /// Print the tree nicely with the on individual lines to the given writer.
        /// </summary>
        /// <param name="out_Renamed">output stream</param>
		
		public virtual void  dumpNode(System.IO.StreamWriter out_Renamed)
		{
			// Separator lines frame the whole dump, which starts at indent level 0.
			out_Renamed.WriteLine("---------------------");
			dumpNode(out_Renamed, 0);
			out_Renamed.WriteLine("---------------------");
		}
	}
}
