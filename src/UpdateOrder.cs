/*
 * Ties the local player's sprite sorting order to its world y, so lower sprites draw on top. Each
 * frame the owning client sends the value to the server, which relays it to all clients to store
 * and apply.
 */
using UnityEngine;
using UnityEngine.Networking;

public class UpdateOrder : NetworkBehaviour
{
	private const int MAXORDER = 1000;

	private SpriteRenderer _renderer;
	private SpriteRenderer _Renderer
	{
		get
		{
			if(_renderer == null)
			{
				_renderer = GetComponent<SpriteRenderer>();	
			}
			return _renderer;
		}
	}

	private Transform _transform;
	private Transform _Transform
	{
		get
		{
			if(_transform == null)
			{
				_transform = GetComponent<Transform>();	
			}
			return _transform;
		}
	}
	
	[SyncVar]
	public int _order;
	
	[ClientCallback]
	private void Update()
	{
		if (!NetworkClient.active)
		return;
		if (!isLocalPlayer)
			return;
		
		// Example: y = 2.5 gives 1000 - 25 = 975; the int cast truncates toward zero.
		UpdateOrders(MAXORDER - (int)(_Transform.position.y * 10));
	}
	
	private void UpdateOrders(int order)
	{
		CmdUpdateOrder(order);
	}
	
	[Command]
	private void CmdUpdateOrder(int order)
	{
		RpcUpdateOrder(order);
	}
	
	[ClientRpc]
	private void RpcUpdateOrder(int order)
	{
		_order = order;
		_Renderer.sortingOrder = _order;
	}
}
