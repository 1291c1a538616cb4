/*
 * Declares an empty class; other files call Cross.WebService.Service by its full name.
 */
using Cross.WebService;
using UnityEngine;

public class Service
{
}
