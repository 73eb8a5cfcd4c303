/*
 * Holds the Lormenix.Data.Design resources in its assembly, and registers the collection editors
 * so that a designer's PropertyGrid opens them for a DataSet's Tables and Relations and a
 * DataTable's Columns and Constraints.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;

namespace Lormenix.Data.Design
{
    public static class Initializer
    {
        static bool registered;

        public static void Register()
        {
            if (registered)
                return;
            registered = true;
            TypeDescriptor.AddProvider(new EditorProvider(typeof(DataSet), "Tables", typeof(TableCollectionEditor)), typeof(DataSet));
            TypeDescriptor.AddProvider(new EditorProvider(typeof(DataSet), "Relations", typeof(RelationCollectionEditor)), typeof(DataSet));
            TypeDescriptor.AddProvider(new EditorProvider(typeof(DataTable), "Columns", typeof(ColumnCollectionEditor)), typeof(DataTable));
            TypeDescriptor.AddProvider(new EditorProvider(typeof(DataTable), "Constraints", typeof(ConstraintCollectionEditor)), typeof(DataTable));
        }

        /// <summary>
        /// Describes a type as its former provider does, with an editor on one property.
        /// </summary>
        class EditorProvider : TypeDescriptionProvider
        {
            readonly string property;
            readonly Type editor;

            public EditorProvider(Type type, string property, Type editor)
                : base(TypeDescriptor.GetProvider(type))
            {
                this.property = property;
                this.editor = editor;
            }

            public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
            {
                return new Descriptor(base.GetTypeDescriptor(objectType, instance), this);
            }

            class Descriptor : CustomTypeDescriptor
            {
                readonly EditorProvider provider;

                public Descriptor(ICustomTypeDescriptor parent, EditorProvider provider)
                    : base(parent)
                {
                    this.provider = provider;
                }

                public override PropertyDescriptorCollection GetProperties()
                {
                    return GetProperties(null);
                }

                public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
                {
                    PropertyDescriptorCollection properties = base.GetProperties(attributes);
                    PropertyDescriptor[] result = new PropertyDescriptor[properties.Count];
                    for (int i = 0; i < result.Length; i++)
                    {
                        result[i] = properties[i];
                        if (result[i].Name == provider.property)
                            result[i] = TypeDescriptor.CreateProperty(result[i].ComponentType, result[i], new EditorAttribute(provider.editor, typeof(UITypeEditor)));
                    }
                    return new PropertyDescriptorCollection(result);
                }
            }
        }
    }
}
