using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;
using System.Drawing.Design;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.Plugins.RCD.Models.RCD.Setup;

namespace RallaRia.CommonDataFramework.Plugins.RCD.ModelsImpl.DataModels.RCD.Displays.Common
{
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:schemas-rallaria-com:RCD:Setup")]
    [System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    public class ImplementOffsetsReceiverPoint : ReferencePointType, IReceiverPoint
    {
    	const int VerticalToCuttingEdgeOffsetRepTag = 0xd4;
    	public VariableRepresentationValueType vrImplementVerticalReceiverToCuttingEdgeOffset;

    	public ImplementOffsetsReceiverPoint()
    	{
    	}
    	public ImplementOffsetsReceiverPoint(VariableNumber inlineOffset, VariableNumber lateralOffset) :
    		base(inlineOffset, lateralOffset)
    	{
    	}
    
    	[XmlIgnore()]
    	[System.ComponentModel.TypeConverterAttribute(typeof(ExpandableObjectWithoutDisplayConverter))]
    	public VariableNumber VerticalToCuttingEdgeOffset
    	{
    		get { return ModelUtil.CreateVariableNum(vrImplementVerticalReceiverToCuttingEdgeOffset); }
    		set
    		{
    			if ((object)value != null)
    				ModelUtil.VerifyRepresentation(value, VerticalToCuttingEdgeOffsetRepTag, "VerticalToCuttingEdgeOffset");
    			ModelUtil.SetType(ref vrImplementVerticalReceiverToCuttingEdgeOffset, value);
    		}
    	}

    	internal static ImplementOffsetsReceiverPoint Create(IReceiverPoint point)
    	{
    		return (ImplementOffsetsReceiverPoint) ((ImplementOffsetsReceiverPoint) point).MemberwiseClone();
    	}

    	#region IElementReferencer

    	public override void SetReferences()
    	{
    		base.SetReferences();
    		ModelUtil.ClearNamespace(vrImplementVerticalReceiverToCuttingEdgeOffset);
    	}

    	public override bool ValidateReferences(ICollection<string> errors)
    	{
    		if (!base.ValidateReferences(errors))
    			return false;
    		if (vrImplementVerticalReceiverToCuttingEdgeOffset != null && !ModelUtil.RepresentationMatches(VerticalToCuttingEdgeOffset, VerticalToCuttingEdgeOffsetRepTag))
    		{
    			errors.Add(ModelUtil.FormValidationError("IReceiverPoint.VerticalToCuttingEdgeOffset", string.Format(Strings.InvalidRepDomainIdErrorFmt, ModelUtil.GetRepDomainId(VerticalToCuttingEdgeOffset),
    				ModelUtil.GetRepDomainId(VerticalToCuttingEdgeOffsetRepTag))));
    			return false;
    		}
    		return true;
    	}
    	#endregion
    }
}
