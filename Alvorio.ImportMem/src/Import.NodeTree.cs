/*
 * Rebuilds XML as an in-memory tree of QingBiaoData nodes, one per element, holding the element
 * name under "数据类型" and each attribute as a key-value pair. Each element's reader depth decides
 * where its node hangs relative to the last node read, and reading stops at the end tag named like
 * the root's Mc.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using System;
using System.IO.Compression;
using System.Xml;

namespace Alvorio.ImportMem
{
    /// <summary>
    /// 造价XML导入
    /// </summary>
    public partial class Import: IXml2Memery,IInit
    {
        /// <summary>
        /// 读取XML节点并构建节点树
        /// </summary>
        /// <param name="readme">XML读取器</param>
        /// <param name="current">当前节点</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadNodeTree(XmlReader readme, QingBiaoData current = null)
        {
            while (readme.Read())
            {
                // Stays null for non-element nodes, so only elements add nodes.
                QingBiaoData parent = null;
                if (readme.NodeType == XmlNodeType.Element)
                {
                    var name = readme.Name;
                    parent = new QingBiaoData(EnumDataType.Null);
                    parent.str2decimal = new Func<string, decimal>(CommonHelper.Str2Decimal);
                    // Depth drives placement: an element at depth 2 read while current sits at
                    // depth 1 becomes its child.
                    parent.Level = readme.Depth;
                    parent.DicData.Add("数据类型", name);
                    for (int i = 0; i < readme.AttributeCount; i++)
                    {
                        readme.MoveToAttribute(i);
                        parent.DicData.Add(readme.Name, readme.Value);
                    }
                }
                else if (readme.NodeType == XmlNodeType.EndElement)
                {
                    // Climbs to the root; the end tag matching the root's Mc ends the read, while
                    // any other end tag moves current up one level.
                    var temp = current;
                    while (temp.Parent != null)
                    {
                        temp = temp.Parent;
                    }
                    if (temp.Mc == readme.Name)
                    {
                        return;
                    }
                    else
                    {
                        current = current.Parent;
                    }
                }
                if (parent != null)
                {
                    // current must be non-null here; a node shallower than current joins no parent
                    // but still becomes current.
                    if (parent.Level > current.Level)
                    {
                        current.Children.Add(parent);
                        parent.Parent = current;
                    }
                    else if (parent.Level == current.Level)
                    {
                        // Equal depth follows a self-closing element, which raises no EndElement:
                        // with <a/><b/>, b hangs under a's parent.
                        parent.Parent = current.Parent;
                        parent.Parent.Children.Add(parent);
                    }
                }
                current = parent ?? current;
            }
        }
    }
}
