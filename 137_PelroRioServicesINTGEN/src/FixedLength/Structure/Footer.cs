/*
 * Footer section layout; unlike Header and Body, it also creates a Report when constructed.
 */
using System.Collections.Generic;

namespace PelroRio.Services.INTGEN.FixedLength.Structure
{
	public class Footer : Schema {
		public Footer() {
			Fields = new List<FieldSchema>();
			dataSource = new DataSource();
			this.Report = new Report();
		}
	}
}
