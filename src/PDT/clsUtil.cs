using System;
using System.IO;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace PDT
{
    public class clsUtil
    {
        /// <summary>
        /// Returns a deep copy of other.  All serializable fields of other are copied into
        /// the returned object.  Throws an exception if there are fields of other that are
        /// not serializable.
        /// </summary>
        public static T DeepCopy<T>(T other)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // PreserveObjectReferences keeps shared references and cycles shared in the copy
                // instead of duplicating them or failing on them.
                DataContractSerializer serializer = new DataContractSerializer(typeof(T),
                    new DataContractSerializerSettings { PreserveObjectReferences = true });
                serializer.WriteObject(ms, other);
                // Rewind so ReadObject starts at the beginning of what was just written.
                ms.Position = 0;
                return (T)serializer.ReadObject(ms);
            }
        }

        /// <summary>
        /// Walks the visual tree to find the parent of a specific type from a child element. One use case is to find the row
        /// that contains a specific element in a ListView so that it can be selected.
        /// </summary>
        /// <typeparam name="T">The type of the parent to find. DependencyObject must be the base type</typeparam>
        /// <param name="child">The child dependency object to walk backwards from in the visual tree</param>
        /// <returns>The parent type or null</returns>
        public static T FindParent<T>(DependencyObject child)
            where T : DependencyObject
        {
            // Get the parent of the child element
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //if the Parent is null, return null
            if (null == parentObject) return null;

            //check if the parent matches the type we're looking for
            T parent = parentObject as T;
            if (null != parent)
            {
                return parent;
            }
            else
            {
                //use recursion,until an appropriate parent of the given type is found
                return FindParent<T>(parentObject);
            }
        }

        /// <summary>
        /// Walks the visual tree to find a child of a specific type from a parent element.
        /// </summary>
        /// <typeparam name="T">The type of the child to find. DependencyObject must be the base type.</typeparam>
        /// <param name="parent">The parent dependency object to search from in the visual tree.</param>
        /// <param name="childName">The element Name if you need to specify.</param>
        /// <returns>The child type or null</returns>
        public static T FindChild<T>(DependencyObject parent, string childName)
         where T : DependencyObject
        {
            // Confirm parent is valid. 
            if (parent == null) return null;

            T foundChild = null;

            // Depth-first search, so a match deep inside an earlier child wins over a direct child
            // that comes later.
            int childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child
                T childType = child as T;
                if (childType == null)
                {
                    // Recursively search for child
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child.
                    if (foundChild != null)
                        break;
                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // A T whose name differs is skipped, and its descendants are not searched
                    // either.
                    var frameworkElement = child as FrameworkElement;
                    // If the child's name is set for search and is not the name we are searching for, continue
                    if ((frameworkElement == null) || !(frameworkElement.Name == childName))
                        continue;
                    
                    foundChild = (T)child;
                    break;
                }
                else
                {
                    foundChild = (T)child;
                    break;
                }
            }
            return foundChild;
        }
        
        /// <summary>
        /// Items are located with Equals, so they must be the strings themselves. A container
        /// exists only once it has been generated. Until then ContainerFromIndex returns null and
        /// the call does nothing.
        /// </summary>
        public static void comboEnableItem(ComboBox combo, string itemName, bool enable)
        {
            int index = combo.Items.IndexOf(itemName);
            if (index == -1)
                return;
            ComboBoxItem container = combo.ItemContainerGenerator.ContainerFromIndex(index) as ComboBoxItem;
            if (container != null)
                container.IsEnabled = enable;
        }

        public static void comboColorItem(ComboBox combo, string itemName, Brush brush)
        {
            int index = combo.Items.IndexOf(itemName);
            if (index == -1)
                return;

            ComboBoxItem container = combo.ItemContainerGenerator.ContainerFromIndex(index) as ComboBoxItem;
            if (container != null)
                container.Foreground = brush;
        }

        /// <summary>
        /// Returns null when no container has been generated for index.
        /// </summary>
        public static Brush comboColorOfIndex(ComboBox combo, int index)
        {
            ComboBoxItem container = combo.ItemContainerGenerator.ContainerFromIndex(index) as ComboBoxItem;
            if (container != null)
                return container.Foreground;
            return null;
        }

    }
}
