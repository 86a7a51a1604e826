// Stand-in for the DevExpress editor registry (not served here): each custom editor registers its
// control, repository item and painter; a control gets its repository item and painter from here.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName)
        {
            RegisterMethodName = registerMethodName;
        }

        public string RegisterMethodName { get; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null, null)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image, null)
        {
        }

        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
        {
            Name = name;
            EditorType = editorType;
            PropertiesType = propertiesType;
            ViewInfoType = viewInfoType;
            Painter = painter;
            DesignTimeVisible = designTimeVisible;
            Image = image;
            AccessibleType = accessibleType;
        }

        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
        public Type AccessibleType { get; }
    }

    public class EditorClassInfoCollection : List<EditorClassInfo>
    {
        /// <summary>
        /// The registration of an editor control: of its own class, else of the nearest base class
        /// registered; null when none is.
        /// </summary>
        public EditorClassInfo FindByEditorType(Type editorType)
        {
            for (Type type = editorType; type != null; type = type.BaseType)
            {
                EditorClassInfo info = Find(item => item.EditorType == type);
                if (info != null)
                {
                    return info;
                }
            }
            return null;
        }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        /// <summary>
        /// A new repository item for an editor control, of the kind registered for it; null when
        /// the control is not registered.
        /// </summary>
        internal RepositoryItem CreateRepositoryItem(Type editorType)
        {
            EditorClassInfo info = Editors.FindByEditorType(editorType);
            return info == null ? null : (RepositoryItem)Activator.CreateInstance(info.PropertiesType);
        }
    }
}
