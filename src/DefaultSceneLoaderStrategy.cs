/*
 * Four strategy types that add nothing to SubstrateToSubstrateSceneLoaderStrategy, so each loads
 * scenes exactly as it does.
 */
using UnityEngine;

public class DefaultSceneLoaderStrategy : SubstrateToSubstrateSceneLoaderStrategy
{

}

public class SubstrateToSubstrateDependantLoaderStrategy : SubstrateToSubstrateSceneLoaderStrategy
{

}

public class SubstrateDependantToSubstrateDependantSceneLoaderStrategy : SubstrateToSubstrateSceneLoaderStrategy
{

}

public class SubstrateDependantToSubstrateSceneLoaderStrategy : SubstrateToSubstrateSceneLoaderStrategy
{

}
