#include "Model.h"
void Model_Init(void) {}
