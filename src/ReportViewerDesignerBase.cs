/*
 * Extends a control designer so that, once initialized, it registers itself with the design host's
 * serialization manager as a serialization provider, and unregisters itself on dispose. When the
 * manager asks for a serializer for a property descriptor, the designer returns a wrapping member
 * serializer. That wrapper passes work on to the serializer the manager had chosen, except for
 * members owned by a Report. Every other object type gets its current serializer back unchanged.
 */
using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Telerik.Reporting;

namespace Telerik.ReportViewer.Design.WinForms
{
    internal class ReportViewerDesignerBase : ControlDesigner, IDesignerSerializationProvider
    {
        private IDesignerSerializationManager serializationManager;
        private ReportMemberCodeDomSerializer instance;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // The service can be missing, and then no provider is registered and Dispose has
            // nothing to undo.
            serializationManager = (IDesignerSerializationManager)this.GetService(typeof(IDesignerSerializationManager));
            if (null != serializationManager)
            {
                serializationManager.AddSerializationProvider(this);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (null != serializationManager)
            {
                // Unregistering before the base disposal stops the manager from asking this
                // designer for serializers once it is gone, and clearing the cached wrapper lets a
                // later request build a new one.
                serializationManager.RemoveSerializationProvider(this);
                serializationManager = null;
                instance = null;
            }
            base.Dispose(disposing);
        }

        #region IDesignerSerializationProvider Members

        object IDesignerSerializationProvider.GetSerializer(IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType)
        {
            if (typeof(PropertyDescriptor).IsAssignableFrom(objectType))
            {
                // The wrapper is built once, from the currentSerializer of the first property
                // request, and later requests reuse it, so their own currentSerializer is ignored.
                if (null == instance)
                {
                    instance = new ReportMemberCodeDomSerializer((MemberCodeDomSerializer)currentSerializer);
                }
                return instance;
            }
            else return currentSerializer;
        }

        #endregion

        private class ReportMemberCodeDomSerializer : MemberCodeDomSerializer
        {
            public ReportMemberCodeDomSerializer(MemberCodeDomSerializer defaultSerializer)
            {
                this.defaultSerializer = defaultSerializer;
            }

            public override void Serialize(IDesignerSerializationManager manager, object value, MemberDescriptor descriptor, CodeStatementCollection statements)
            {
                // With no default serializer, nothing is written for the member.
                if (null != defaultSerializer)
                {
                    defaultSerializer.Serialize(manager, value, descriptor, statements);
                }
            }

            public override bool ShouldSerialize(IDesignerSerializationManager manager, object value, MemberDescriptor descriptor)
            {
                // Value is the object that owns the member, so returning false for a Report keeps
                // the report's own members out of the generated form code; the default serializer
                // is never consulted for them.
                if (value is Report) return false;
                if (null != defaultSerializer)
                {
                    return defaultSerializer.ShouldSerialize(manager, value, descriptor);
                }
                // Without a default serializer, every member is reported as not needing
                // serialization.
                return false;
            }

            static readonly PropertyDescriptor reportProp = TypeDescriptor.GetProperties(typeof(Telerik.ReportViewer.WinForms.ReportViewerBase))["Report"];

            private MemberCodeDomSerializer defaultSerializer;
        }
    }
}
