using PelroRio.Services.ELNRFQ;
using System;

namespace PelroRio.Services.ContractTypes
{
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfShareDetailsDC
	{

		private ShareDetailsDC[] shareDetailsDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ShareDetailsDC", IsNullable = true)]
		public ShareDetailsDC[] ShareDetailsDC
		{
			get
			{
				return this.shareDetailsDCField;
			}
			set
			{
				this.shareDetailsDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfAllocatedOrdersDC
	{

		private AllocatedOrdersDC[] allocatedOrdersDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("AllocatedOrdersDC", IsNullable = true)]
		public AllocatedOrdersDC[] AllocatedOrdersDC
		{
			get
			{
				return this.allocatedOrdersDCField;
			}
			set
			{
				this.allocatedOrdersDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfOrderAverageTimeDC
	{

		private OrderAverageTimeDC[] orderAverageTimeDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("OrderAverageTimeDC", IsNullable = true)]
		public OrderAverageTimeDC[] OrderAverageTimeDC
		{
			get
			{
				return this.orderAverageTimeDCField;
			}
			set
			{
				this.orderAverageTimeDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfOrderperformanceDC
	{

		private OrderperformanceDC[] orderperformanceDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("OrderperformanceDC", IsNullable = true)]
		public OrderperformanceDC[] OrderperformanceDC
		{
			get
			{
				return this.orderperformanceDCField;
			}
			set
			{
				this.orderperformanceDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfBarChartDC
	{

		private BarChartDC[] barChartDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("BarChartDC", IsNullable = true)]
		public BarChartDC[] BarChartDC
		{
			get
			{
				return this.barChartDCField;
			}
			set
			{
				this.barChartDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfColumnChartDC
	{

		private ColumnChartDC[] columnChartDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ColumnChartDC", IsNullable = true)]
		public ColumnChartDC[] ColumnChartDC
		{
			get
			{
				return this.columnChartDCField;
			}
			set
			{
				this.columnChartDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfCheckForAllStrikeDC
	{

		private CheckForAllStrikeDC[] checkForAllStrikeDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("CheckForAllStrikeDC", IsNullable = true)]
		public CheckForAllStrikeDC[] CheckForAllStrikeDC
		{
			get
			{
				return this.checkForAllStrikeDCField;
			}
			set
			{
				this.checkForAllStrikeDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfDRAFCNDC
	{

		private DRAFCNDC[] dRAFCNDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("DRAFCNDC", IsNullable = true)]
		public DRAFCNDC[] DRAFCNDC
		{
			get
			{
				return this.dRAFCNDCField;
			}
			set
			{
				this.dRAFCNDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfRalvotiaRFQDC
	{

		private RalvotiaRFQDC[] ralvotiaRFQDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("RalvotiaRFQDC", IsNullable = true)]
		public RalvotiaRFQDC[] RalvotiaRFQDC
		{
			get
			{
				return this.ralvotiaRFQDCField;
			}
			set
			{
				this.ralvotiaRFQDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfFXORFQDC
	{

		private FXORFQDC[] fXORFQDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("FXORFQDC", IsNullable = true)]
		public FXORFQDC[] FXORFQDC
		{
			get
			{
				return this.fXORFQDCField;
			}
			set
			{
				this.fXORFQDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfCheckForStrikeDC
	{

		private CheckForStrikeDC[] checkForStrikeDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("CheckForStrikeDC", IsNullable = true)]
		public CheckForStrikeDC[] CheckForStrikeDC
		{
			get
			{
				return this.checkForStrikeDCField;
			}
			set
			{
				this.checkForStrikeDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfEQOptionsOrderHistoryDC
	{

		private EQOptionsOrderHistoryDC[] eQOptionsOrderHistoryDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("EQOptionsOrderHistoryDC", IsNullable = true)]
		public EQOptionsOrderHistoryDC[] EQOptionsOrderHistoryDC
		{
			get
			{
				return this.eQOptionsOrderHistoryDCField;
			}
			set
			{
				this.eQOptionsOrderHistoryDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfTDSSDataDC
	{

		private TDSSDataDC[] tDSSDataDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("TDSSDataDC", IsNullable = true)]
		public TDSSDataDC[] TDSSDataDC
		{
			get
			{
				return this.tDSSDataDCField;
			}
			set
			{
				this.tDSSDataDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfLoginForPPDC
	{

		private LoginForPPDC[] loginForPPDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("LoginForPPDC", IsNullable = true)]
		public LoginForPPDC[] LoginForPPDC
		{
			get
			{
				return this.loginForPPDCField;
			}
			set
			{
				this.loginForPPDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfLinkProviderDC
	{

		private LinkProviderDC[] linkProviderDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("LinkProviderDC", IsNullable = true)]
		public LinkProviderDC[] LinkProviderDC
		{
			get
			{
				return this.linkProviderDCField;
			}
			set
			{
				this.linkProviderDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfEntityLoginDC
	{

		private EntityLoginDC[] entityLoginDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("EntityLoginDC", IsNullable = true)]
		public EntityLoginDC[] EntityLoginDC
		{
			get
			{
				return this.entityLoginDCField;
			}
			set
			{
				this.entityLoginDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfRMListDC
	{

		private RMListDC[] rMListDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("RMListDC", IsNullable = true)]
		public RMListDC[] RMListDC
		{
			get
			{
				return this.rMListDCField;
			}
			set
			{
				this.rMListDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfAllEntityBooksDC
	{

		private AllEntityBooksDC[] allEntityBooksDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("AllEntityBooksDC", IsNullable = true)]
		public AllEntityBooksDC[] AllEntityBooksDC
		{
			get
			{
				return this.allEntityBooksDCField;
			}
			set
			{
				this.allEntityBooksDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfEmailIdBranchDC
	{

		private EmailIdBranchDC[] emailIdBranchDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("EmailIdBranchDC", IsNullable = true)]
		public EmailIdBranchDC[] EmailIdBranchDC
		{
			get
			{
				return this.emailIdBranchDCField;
			}
			set
			{
				this.emailIdBranchDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfTemplateDetailsDC
	{

		private TemplateDetailsDC[] templateDetailsDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("TemplateDetailsDC", IsNullable = true)]
		public TemplateDetailsDC[] TemplateDetailsDC
		{
			get
			{
				return this.templateDetailsDCField;
			}
			set
			{
				this.templateDetailsDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfDRAShareDetailsDC
	{

		private DRAShareDetailsDC[] dRAShareDetailsDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("DRAShareDetailsDC", IsNullable = true)]
		public DRAShareDetailsDC[] DRAShareDetailsDC
		{
			get
			{
				return this.dRAShareDetailsDCField;
			}
			set
			{
				this.dRAShareDetailsDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfQuantoCcyDetailsDC
	{

		private QuantoCcyDetailsDC[] quantoCcyDetailsDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("QuantoCcyDetailsDC", IsNullable = true)]
		public QuantoCcyDetailsDC[] QuantoCcyDetailsDC
		{
			get
			{
				return this.quantoCcyDetailsDCField;
			}
			set
			{
				this.quantoCcyDetailsDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfUnderlyingRiskRatingShareDC
	{

		private UnderlyingRiskRatingShareDC[] underlyingRiskRatingShareDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("UnderlyingRiskRatingShareDC", IsNullable = true)]
		public UnderlyingRiskRatingShareDC[] UnderlyingRiskRatingShareDC
		{
			get
			{
				return this.underlyingRiskRatingShareDCField;
			}
			set
			{
				this.underlyingRiskRatingShareDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfPriceProviderDC
	{

		private PriceProviderDC[] priceProviderDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("PriceProviderDC", IsNullable = true)]
		public PriceProviderDC[] PriceProviderDC
		{
			get
			{
				return this.priceProviderDCField;
			}
			set
			{
				this.priceProviderDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfProductBasedOrderHistoryDC
	{

		private ProductBasedOrderHistoryDC[] productBasedOrderHistoryDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ProductBasedOrderHistoryDC", IsNullable = true)]
		public ProductBasedOrderHistoryDC[] ProductBasedOrderHistoryDC
		{
			get
			{
				return this.productBasedOrderHistoryDCField;
			}
			set
			{
				this.productBasedOrderHistoryDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfACCDECPoolRecordDC
	{

		private ACCDECPoolRecordDC[] aCCDECPoolRecordDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ACCDECPoolRecordDC", IsNullable = true)]
		public ACCDECPoolRecordDC[] ACCDECPoolRecordDC
		{
			get
			{
				return this.aCCDECPoolRecordDCField;
			}
			set
			{
				this.aCCDECPoolRecordDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfAccumDecumDC
	{

		private AccumDecumDC[] accumDecumDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("AccumDecumDC", IsNullable = true)]
		public AccumDecumDC[] AccumDecumDC
		{
			get
			{
				return this.accumDecumDCField;
			}
			set
			{
				this.accumDecumDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfACCDECRedirectedOrderDC
	{

		private ACCDECRedirectedOrderDC[] aCCDECRedirectedOrderDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("ACCDECRedirectedOrderDC", IsNullable = true)]
		public ACCDECRedirectedOrderDC[] ACCDECRedirectedOrderDC
		{
			get
			{
				return this.aCCDECRedirectedOrderDCField;
			}
			set
			{
				this.aCCDECRedirectedOrderDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfCheckForAllCouponDC
	{

		private CheckForAllCouponDC[] checkForAllCouponDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("CheckForAllCouponDC", IsNullable = true)]
		public CheckForAllCouponDC[] CheckForAllCouponDC
		{
			get
			{
				return this.checkForAllCouponDCField;
			}
			set
			{
				this.checkForAllCouponDCField = value;
			}
		}
	}
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
	[System.Xml.Serialization.XmlRootAttribute(Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable =
	true)]
	public class ArrayOfCheckForAllUpfrontDC
	{

		private CheckForAllUpfrontDC[] checkForAllUpfrontDCField;

		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("CheckForAllUpfrontDC", IsNullable = true)]
		public CheckForAllUpfrontDC[] CheckForAllUpfrontDC
		{
			get
			{
				return this.checkForAllUpfrontDCField;
			}
			set
			{
				this.checkForAllUpfrontDCField = value;
			}
		}
	}

}
