using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The mounting-type tree of the Select Fan window: the root "All Fans", under it the
/// catalogue's mounting types and their sub-types, each with a check box. A checked node stands
/// for all of its sub-types: checking or clearing a node does the same to everything under it,
/// and a node is checked exactly when all nodes under it are.
/// </summary>
public class FanTreeView : TreeView
{
	public FanTreeView(IContainer container)
	{
		container.Add(this);
	}

	/// <summary>
	/// Gives node, the nodes after it on its level and everything under them the check state of
	/// their parent. Called with the first child of a node just checked or cleared.
	/// </summary>
	public void a(TreeNode node)
	{
		for (; node != null; node = node.NextNode)
		{
			node.Checked = node.Parent.Checked;
			if (node.Nodes.Count > 0)
			{
				this.a(node.Nodes[0]);
			}
		}
	}

	/// <summary>
	/// The checked nodes, each before the nodes under it, so a checked root comes first.
	/// </summary>
	public ArrayList c()
	{
		ArrayList checkedNodes = new ArrayList();
		this.AddCheckedNodes(this.Nodes, checkedNodes);
		return checkedNodes;
	}

	/// <summary>
	/// Checks every node that has sub-nodes exactly when all of them are checked, from the
	/// bottom up.
	/// </summary>
	public void d()
	{
		this.UpdateParents(this.Nodes);
	}

	/// <summary>
	/// Back to the default: "All Fans" and everything under it checked.
	/// </summary>
	public void e()
	{
		this.Nodes[0].Checked = true;
		if (this.Nodes[0].Nodes.Count > 0)
		{
			this.a(this.Nodes[0].Nodes[0]);
		}
	}

	protected override void OnAfterCheck(TreeViewEventArgs e)
	{
		base.OnAfterCheck(e);
		// Only a user's click is passed on; the changes made here come back with
		// TreeViewAction.Unknown.
		if (e.Action != TreeViewAction.Unknown)
		{
			if (e.Node.Nodes.Count > 0)
			{
				this.a(e.Node.Nodes[0]);
			}
			this.d();
		}
	}

	private void AddCheckedNodes(TreeNodeCollection nodes, ArrayList checkedNodes)
	{
		foreach (TreeNode node in nodes)
		{
			if (node.Checked)
			{
				checkedNodes.Add(node);
			}
			this.AddCheckedNodes(node.Nodes, checkedNodes);
		}
	}

	private bool UpdateParents(TreeNodeCollection nodes)
	{
		bool allChecked = true;
		foreach (TreeNode node in nodes)
		{
			if (node.Nodes.Count > 0)
			{
				node.Checked = this.UpdateParents(node.Nodes);
			}
			allChecked = allChecked && node.Checked;
		}
		return allChecked;
	}
}
